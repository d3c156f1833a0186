/*
 * Holds the content-packages message from the server and turns each PackageMessage into a Package
 * for the package-provider interface. HandleDataUpdated rebuilds PackageList on every update, so
 * the list mirrors the latest data. Packages returns the raw messages, or an empty list while no
 * data is available. Package wraps a single message and exposes its bundles, name, priority and
 * minimum level, with no upper level limit.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class provides content packages which are used by PackageManager.
/// ContentPackages are provided by default, and automatically updated when the server sends
/// new packages.
/// </summary>
namespace Belsavel.Core
{
	public class ContentPackages : GameContextModel<ContentPackagesMessage, ContentPackages>, Belsavel.Core.Packages.IPackageProvider
	{
		private IList<IPackage> _packageList;
		public ContentPackages ()
		{
	}

    public static bool IsAvailable()
    {
      return GameContextModel<ContentPackagesMessage, ContentPackages>.IsInstantiated() && GameContextModel<ContentPackagesMessage, ContentPackages>.Instance.HasData();
    }

    public List<PackageMessage> Packages
    {
      get
      {
        // Checks the registered shared instance and returns a new empty list, never null, when no
        // data has arrived.
        if (!ContentPackages.IsAvailable())
          return new List<PackageMessage>();
        return this.Data.packages;
      }
    }

    public IList<IPackage> PackageList
    {
      get
      {
        // Created lazily, so it is never null, even before the first update.
        if (this._packageList == null)
          this._packageList = (IList<IPackage>) new List<IPackage>();
        return this._packageList;
      }
    }

    protected override void HandleDataUpdated(ContentPackagesMessage data)
    {
      // Cleared first, so a message with null packages leaves the list empty rather than holding
      // old entries.
      this.PackageList.Clear();
      if (data.packages == null)
        return;
      for (int index = 0; index < data.packages.Count; ++index)
      {
        PackageMessage packageMessage = data.packages[index];
        Package package = new Package(packageMessage);
        this.PackageList.Add((IPackage) package);
      }
    }
  }

	  [System.Serializable]
	  public class Package : ILevelRangeInfo, IPackage
	  {
	    private PackageMessage packageMessage;
	
	    public Package(PackageMessage packageMessage)
	    {
	      // Every package starts out flagged for in-memory caching; PackageManager passes this
	      // flag to CacheLoader.
	      this.ShouldCachePackageInMemory = true;
	      this.packageMessage = packageMessage;
	    }
	
	    public IList<string> Bundles
	    {
	      get
	      {
	        // Null bundles read as an empty list, which PackageManager treats as fully downloaded.
	        if (this.packageMessage.bundles == null)
	          return (IList<string>) new List<string>();
	        return this.packageMessage.bundles;
	      }
	    }
	
	    public string Name
	    {
	      get
	      {
	        return this.packageMessage.name;
	      }
	    }
	
	    public int Priority
	    {
	      get
	      {
	        return this.packageMessage.priority;
	      }
	    }
	
	    public bool ShouldCachePackageInMemory { get; set; }
	
	    public int MinLevel
	    {
	      get
	      {
	        return this.packageMessage.minLevel;
	      }
	    }
	
	    public int MaxLevel
	    {
	      get
	      {
	        // Always int.MaxValue, so the level range has no upper limit.
	        return int.MaxValue;
	      }
	    }
	  }
}
