/*
 * Lazily created singleton that downloads the reporter's eligible packages one after another in a
 * coroutine, in the order the assistant returns. StartDownloading runs only when a reporter and an
 * assistant are registered, the asset manager exists and has loaded its server manifest, and no
 * run is in progress; it is also triggered when the manifest-loaded event fires. The missing
 * bundles of each package are cached through the asset manager as one batch request, tracked in
 * ActiveRequests by package name until it ends. Progress divides finished packages by the total,
 * while per-package progress counts the bundles the asset manager reports as downloaded.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.Packages;
using Belsavel.LorreNo;
using UnityEngine;

namespace Belsavel.Core
{
	/// <summary>
	/// Download all packages in background and expose methods to determine package status.
	/// Packages are determined based on the reporter
	/// passed in and which packages should be downloaded are decided on by the Packaged Manager
	/// Assistant. The Package Manager will download all packages accepted by the PackagedManagerAssistant
	/// and not progress to the next priority group until all packages in that group are finished.
	/// </summary>
	public class PackageManager
	{
		private static PackageManager _instance;
		
		/// <summary>
		/// Raised with the package name for every package the loop finishes, including packages
		/// already downloaded and packages whose batch reported an error.
		/// </summary>
		public static S8Event<string> PackageDownloadCompleted = new S8Event<string>();
		
		public static PackageManager Instance {
			get {
				if (_instance == null) {
					_instance = new PackageManager ();
				}
				return _instance;
			}
		}
		
		private Dictionary<string, IAsyncRequest> ActiveRequests { get; set; }
		private IPackageReporter Reporter { get; set; }
		private IPackageManagerAssistant Assistant { get; set; }
		
		private int TotalPackagesDownloading { get; set; }
		private int CompletedDownloadedPackages { get; set; }
		
		private PackageManager ()
		{
			ActiveRequests = new Dictionary<string, IAsyncRequest> ();
			// Subscribed once, in the constructor, so every manifest load triggers an attempt to
			// start downloading.
			AssetManager.OnServerManifestLoaded += OnServerManifestLoaded;
		}
		
		public void RegisterPackageReporter (IPackageReporter reporter)
		{
			Reporter = reporter;
		}
		
		public void RegisterPackageManagerAssistant (IPackageManagerAssistant assistant)
		{
			Assistant = assistant;
		}
		
		private CoroutineHelper _coroutineHelper;
		public void StartDownloading ()
		{
			// IsDownloading depends on TotalPackagesDownloading, so a second call during a run
			// returns here.
			if (!IsReady () || IsDownloading () || !AssetManager.IsInstantiated () || !AssetManager.Instance.HasLoadedServerManifest) {
				return;
			}
			
			// Clears any leftover coroutine and counters before the new run starts.
			StopDownloading ();
			
			_coroutineHelper = CoroutineHelper.StartCoroutine (DownloadPackages ());
		}
		
		public void StopDownloading ()
		{
			if (_coroutineHelper != null) {
				_coroutineHelper.Stop ();
				_coroutineHelper = null;
			}
			
			// Zeroed counters make IsDownloading return false and Progress return 1.
			ActiveRequests.Clear ();
			CompletedDownloadedPackages = 0;
			TotalPackagesDownloading = 0;
		}
		
		public void AddPackageNameAndStartDownloading(string packageName)
		{
			// Reporter is used without a null check, so one must be registered before this call.
			Reporter.AddPackageToEligibleDownloads(packageName);
			StartDownloading();
		}
		
		public bool IsDownloading ()
		{
			return TotalPackagesDownloading > 0;
		}
		
		public float Progress ()
		{
			// With nothing downloading, progress reports complete.
			if (TotalPackagesDownloading == 0)
				return 1f;
			// For example, 3 of 4 packages finished gives 0.75.
			return (float)CompletedDownloadedPackages / (float)TotalPackagesDownloading;
		}
		
		public bool IsDownloaded (string packageName)
		{
			
			if (Reporter == null) {
				UnityEngine.Debug.LogWarning ("Warning: Package reporter is null.");
				return false;
			}
			
			// Unknown package names count as not downloaded.
			return Reporter.Packages.ContainsKey (packageName) && IsDownloaded (Reporter.Packages [packageName]);
		}
		
		public bool IsDownloaded(IPackage package)
		{
			return PackageDownloadProgress(package) >= 1;
		}
		
		public bool IsDownloading(string packageKey)
		{
			if (Reporter == null) {
				UnityEngine.Debug.LogWarning ("Warning: Package reporter is null.");
				return false;
			}
			
			return Reporter.Packages.ContainsKey (packageKey) && IsDownloading (Reporter.Packages [packageKey]);
		}
		
		public bool IsDownloading(IPackage p)
		{
			return ActiveRequests.ContainsKey(p.Name);
		}
		
		public float PackageDownloadProgress (string packageKey)
		{
			
			if (Reporter == null) {
				UnityEngine.Debug.LogWarning ("Warning: Package reporter is null.");
				return 0.0f;
			}
			
			if (Reporter.Packages.ContainsKey (packageKey)) {
				return PackageDownloadProgress (Reporter.Packages [packageKey]);
			}
			
			return 0.0f;
		}
		
		public float PackageDownloadProgress (IPackage package)
		{
			if (!IsReady ()) {
				return 0.0f;
			}
			
			// A package with no bundles counts as fully downloaded.
			if (package.Bundles.IsEmpty ()) {
				return 1.0f;
			}
			int count = PackageDownloadedFileCount (package);
			// For example, 2 of 5 bundles finished gives 0.4.
			return count / (float)package.Bundles.Count;
		}
		
		public int PackageTotalFileCount(string packageKey)
		{
			IPackage package = GetPackageFromPackageKey (packageKey);
			if (package == null) {
				return 0;			
			}
			return PackageTotalFileCount (package);
		}
		
		public int PackageTotalFileCount(IPackage package)
		{
			return package.Bundles.Count;
		}
		
		public int PackageDownloadedFileCount (string packageKey)
		{
			IPackage package = GetPackageFromPackageKey (packageKey);
			if (package == null) {
				return 0;
			}
			return PackageDownloadedFileCount (package);
		}
		
		public int PackageDownloadedFileCount (IPackage package)
		{
			if (!AssetManager.IsInstantiated ()) {
				return 0;
			}
			AssetManager sharedAssetManager = AssetManager.Instance;
			int count = 0;
			for (int ii = 0; ii < package.Bundles.Count; ii++) {
				string bundlePath = package.Bundles [ii];
				
				// Reporter.IncludeDependencies decides whether a bundle counts only once its
				// dependencies have also finished downloading.
				if (Reporter.IncludeDependencies) {
					if (sharedAssetManager.IsLoaderFinishedDownloadingIncludingDependencies (bundlePath)) {
						count++;
					}
				} else if (sharedAssetManager.IsLoaderFinishedDownloading (bundlePath)) {
					count++;
				}
			}
			return count;
		}
		
		public bool PackageExists (string packageName)
		{
			return Reporter.Packages.ContainsKey (packageName);
		}
		
		public string PackageForAssetBundle(string assetBundleName)
		{
			// Returns the key of the first package, in enumeration order, that lists the bundle,
			// or null when no package does.
			IDictionary<string, IPackage> packages = Reporter.Packages;
			
			foreach(var p in packages)
			{
				for (int i = 0; i < p.Value.Bundles.Count; i++)
				{
					if (p.Value.Bundles[i].Equals(assetBundleName))
					{
						return p.Key;
					}
				}
			}
			
			return null;
		}
		
		private IEnumerator DownloadPackages ()
		{
			// ToList copies the eligible packages, so this run works on a fixed list.
			IList<IPackage> packagesToDownload = Reporter.PackagesEligibleForDownload.Values.ToList ();
			
			if (Assistant != null) {
				packagesToDownload = Assistant.PrioritizePackages (packagesToDownload);
			}
			
			// Set before the loop, so IsDownloading stays true for the whole run and Progress
			// starts at 0.
			TotalPackagesDownloading = packagesToDownload.Count;
			
			CompletedDownloadedPackages = 0;
			for(int i = 0; i < packagesToDownload.Count; i++){
				var package = packagesToDownload[i];
				// Packages already downloaded skip the request but still count as completed and
				// still raise the event.
				if (!IsDownloaded(package))
				{
					BatchAsyncRequest request = StartDownloadingPackage (package);
					// Added before yielding, so IsDownloading(package) is true while its batch
					// runs.
					ActiveRequests [package.Name] = request;
					
					yield return CoroutineHelper.StartCoroutine(request);
					
					// An error is only logged and left as a breadcrumb; the loop continues with
					// the next package.
					if (request.Error != null)
					{
						CrashReporterController.Instance.LeaveBreadcrumb(string.Format("PackageManager#DownloadPackages: Failed downloading package {0} with error: {1}", package.Name, request.Error));
						UnityEngine.Debug.LogWarningFormat("Failed package {0} with error {1}", package.Name, request.Error);
					}
				}
				CrashReporterController.Instance.LeaveBreadcrumb(string.Format("PackageManager#DownloadPackages: completed download {0}", package.Name));
				
				CompletedDownloadedPackages++;
				ActiveRequests.Remove (package.Name);
				
				PackageDownloadCompleted.Invoke(package.Name);
			}
			
			// Resets the counters and the helper once every package has been handled.
			StopDownloading ();
		}
		
		private BatchAsyncRequest StartDownloadingPackage(IPackage package)
		{
			CrashReporterController.Instance.LeaveBreadcrumb(string.Format("PackageManager#StartDownloadingPackage: {0} ({1})", package.Name, package.Priority));
			
			AssetManager sharedAssetManager = AssetManager.Instance;
			List<IAsyncRequest> requests = new List<IAsyncRequest> ();
			for (int jj = 0; jj < package.Bundles.Count; jj++) {
				string path = package.Bundles [jj];
				
				// Bundles already downloaded are skipped, so the batch holds only missing bundles
				// and may be empty.
				if (Reporter.IncludeDependencies
					? sharedAssetManager.IsLoaderFinishedDownloadingIncludingDependencies (path)
					: sharedAssetManager.IsLoaderFinishedDownloading (path)) {
					continue;
				}
				
				IAsyncRequest request = sharedAssetManager.CacheLoader (path, 
					package.ShouldCachePackageInMemory,
					Reporter.IncludeDependencies);
				
				// Null requests returned by CacheLoader are left out of the batch.
				if (request != null) {
					requests.Add (request);
				}
			}
			return new BatchAsyncRequest (requests);
		}
		
		private IPackage GetPackageFromPackageKey (string packageKey)
		{
			if (!IsReady ()) {
				UnityEngine.Debug.LogWarning ("Warning: Package reporter is null.");
				return null;
			}
			
			if (!Reporter.Packages.ContainsKey (packageKey)) {
				return null;
			}
			
			return Reporter.Packages [packageKey];
		}
		
		private void OnServerManifestLoaded ()
		{
			StartDownloading ();
		}
		
		private bool IsReady ()
		{
			// All three conditions must hold before downloads start or progress queries return
			// real values.
			return Reporter != null && Assistant != null && AssetManager.IsInstantiated ();
		}
	}
}
