/*
 * Reports known packages and those eligible for download, both keyed by name, and lets a package
 * be marked eligible.
 */
using System.Collections.Generic;

namespace Belsavel.Core
{
    public interface IPackageReporter
    {
        bool IncludeDependencies { get; }
        IDictionary<string, IPackage> Packages { get; }
        IDictionary<string, IPackage> PackagesEligibleForDownload { get; }
        void AddPackageToEligibleDownloads(string packageName);
    }
}
