using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Core.Packages
{
	/// <summary>
	/// A package reporter implementation which reports packages deemed elligible by the PackageManager.
	///	This type of package reporter takes into account criteria for downloading packages and lets consumers force
	///	specific packages to be downloaded by calling AddPackageToEligibleDownloads.
	/// </summary>
	public class CriteriaFilteredPackageReporter : IPackageReporter
	{
		private IPackageProvider _provider;
		/// <summary>
		/// Starts true so the first read of PackagesEligibleForDownload computes the set.
		/// </summary>
		private bool _shouldUpdateEligiblePackages = true;
		
		#region IPackageReporter
		/// <summary>
		/// When a package is forced to download it also includes all the file dependencies.
		/// </summary>
		/// <value>false</value>
		public bool IncludeDependencies {
			get { return false; }
		}
		
		private Criteria<IPackage> _downloadCriteria;
		/// <summary>
		/// The criteria for downloading a package. When set entirely through the AddPackageToEligibleDownloads method
		/// packages will always be downloaded until they are already available on the device.
		/// </summary>
		/// <value>The download criteria.</value>
		public Criteria<IPackage> DownloadCriteria {
			get { return _downloadCriteria ?? (_downloadCriteria = new Criteria<IPackage>()); }
		}
		
		private Dictionary<string, IPackage> _packages;
		/// <summary>
		/// All the packages that have been registered with a package provider that could be downloaded.
		/// </summary>
		/// <value>The packages.</value>
		public IDictionary<string, IPackage> Packages {
			get { 
				// A null map means the next read rebuilds it from the provider.
				return _packages ?? InitializePackages ();
			}
		}
		
		private HashSet<string> _forceDownloadPackageNames = new HashSet<string> ();
		private CriterionEntityInSet<IPackage> _forceDownloadPackageCriterion = new CriterionEntityInSet<IPackage> ();
		private Criteria<IPackage> _packageDownloadCriteria;
		
		private Dictionary<string, IPackage> _packagesEligibleForDownload = new Dictionary<string, IPackage> ();
		/// <summary>
		/// All the packages that a PackageManager should try to download based on the reporter's critieria.
		/// </summary>
		/// <value>The packages eligible for download.</value>
		public IDictionary<string, IPackage> PackagesEligibleForDownload {
			get {
				// The flag is cleared before the recompute; the set is then reused until something
				// marks it stale again.
				if (_shouldUpdateEligiblePackages) {
					_shouldUpdateEligiblePackages = false;
					InitializeEligablePackages ();
				}
				return _packagesEligibleForDownload;
			}
		}
		#endregion
		
		public CriteriaFilteredPackageReporter (IPackageProvider provider)
		{
			_provider = provider;
			_packageDownloadCriteria = new Criteria<IPackage> (_forceDownloadPackageCriterion);
			// A package is eligible if it was forced by name or meets DownloadCriteria.
			_packageDownloadCriteria.Or (DownloadCriteria);
		}
		
		/// <summary>
		/// Call this to force a package to be downloaded. Works over top of the download criteria.
		/// </summary>
		/// <param name="packageName">Package name.</param>
		public void AddPackageToEligibleDownloads (string packageName)
		{
			// The name is kept even for an unknown package, so it becomes forced once a later
			// rebuild finds it.
			_forceDownloadPackageNames.Add (packageName);
			if (!Packages.ContainsKey (packageName)) {
				return;
			}
			IPackage package = Packages [packageName];
			
			// An already forced package needs no recompute.
			if (_forceDownloadPackageCriterion.IsCriterionMet (package)) {
				return;
			}
			
			_forceDownloadPackageCriterion.Entities.Add (package);
			_shouldUpdateEligiblePackages = true;
		}
		
		/// <summary>
		/// Forces the eligible packages to recalculate the next time that PackagesEligibleForDownload is called
		/// You can use this after changing the DownloadCriteria to have the new critieria applied to the packages
		/// that are available for download.
		/// </summary>
		public void UpdateEligiblePackages ()
		{
			// The next Packages read rebuilds the map and resolves the forced names against the
			// new package objects.
			_packages = null; // Forces the package provider to reevaluate everything
			_shouldUpdateEligiblePackages = true;
		}
		
		private IDictionary<string, IPackage> InitializePackages ()
		{
			_packages = new Dictionary<string, IPackage> ();
			if (_provider != null) {
				IList<IPackage> packageList = _provider.PackageList;
				for (int idx = 0; idx < packageList.Count; idx++) {
					IPackage package = packageList [idx];
					
					// If two packages share a name, the later one in the provider's list wins.
					_packages [package.Name] = package;
				}
			}
			// The criterion holds package objects, not names, so after a rebuild it must be
			// refilled with the new objects.
			InitializeForceDownloadPackageCriteria ();
			return _packages;
		}
		
		private void InitializeForceDownloadPackageCriteria ()
		{
			_forceDownloadPackageCriterion.Entities.Clear ();
			// _packages is already assigned, so reading Packages here does not recurse into
			// InitializePackages.
			foreach (var packageName in _forceDownloadPackageNames) {
				if (!Packages.ContainsKey (packageName)) {
					continue; // Package with this name does not exist, continue 
				}
				IPackage package = Packages [packageName];
				
				_forceDownloadPackageCriterion.Entities.Add (package);
			}
		}
		
		private void InitializeEligablePackages ()
		{
			
			_packagesEligibleForDownload.Clear ();
			
			foreach (var kvp in Packages) {
				IPackage package = kvp.Value;
				if (!_packageDownloadCriteria.IsCriterionMet (package)) {
					continue;
				}
				
				_packagesEligibleForDownload [package.Name] = package;
			}
		}
	}
}
