using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Interface for user level package management assistance
    /// </summary>
    public interface IPackageManagerAssistant
    {
        /// <summary>
        /// Prioritize the nonlistedPackages, by checking for the conditions defined by each package
        /// </summary>
        /// <param name="packages">Packages that have no listed bundles and need to be prioritized</param>
        /// <returns>Sorted packages</returns>
        IList<IPackage> PrioritizePackages(ICollection<IPackage> packages);
    }
}
