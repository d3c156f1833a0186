using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Interface for all packages to implement
    /// </summary>
    public interface IPackage : ILevelRangeInfo
    {
        /// <summary>
        /// List of bundle names . The package consists of the listed bundles and their dependencies.
        /// </summary>
        IList<string> Bundles { get; }

        /// <summary>
        /// Name of the package
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Used for comparison with other packages, where zero is highest priority and higher numbers are lower priority
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// If true, downloading the package will trigger the app to immediate cache the package in memory for easier access later.
        /// </summary>
        bool ShouldCachePackageInMemory { get; }
    }
}
