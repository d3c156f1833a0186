using System.Collections.Generic;
using System.Linq;
using Belsavel.Core.Packages;

namespace Belsavel.Core
{
	/// <summary>
	/// The default implementation of the PackageManager's assistant.
	/// Packages are ordered lowest Priority value to the highest.
	/// </summary>
	public class DefaultPackageManagerAssistant : IPackageManagerAssistant
	{
		public DefaultPackageManagerAssistant ()
		{
		}
		
		#region IPackageManagerAssistant implementation
		public IList<IPackage> PrioritizePackages (ICollection<IPackage> packages)
		{
			// Lowest Priority first. OrderBy is stable, so equal priorities keep their input
			// order. The result is a new list.
			return packages.OrderBy ((IPackage p) => p.Priority).ToList ();
		}
		#endregion
	}
}
