using System.Collections.Generic;

namespace Belsavel.Core.Packages
{
    /// <summary>
    /// Interface for classes that will provide a list of IPackage objects
    /// </summary>
    public interface IPackageProvider
    {
        /// <summary>
        /// List of packages that have the potential to be downloaded. 
        /// </summary>
        IList<IPackage> PackageList { get; }
    }
}
