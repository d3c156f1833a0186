using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Game;
using Belsavel.PerformanceTracking;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Job 81 of notes/JOBS.md: at startup the asset manager loads the server's manifests for the content
    /// version, and the package manager downloads the content packages the server lists, as AppInit registers
    /// them. The content comes from a folder on the device, the download manager's address.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsContentTests : IDisposable
    {
        const string kHousesHash = "0123456789abcdef0123456789abcdef";
        const string kShopsHash = "fedcba9876543210fedcba9876543210";

        readonly string _source = Path.Combine(Path.GetTempPath(), "belsavel-content-" + Guid.NewGuid().ToString("N"));
        readonly List<string> _reported = new List<string>();

        public JobsContentTests()
        {
            // The manifests are cached under the system data version, which every test's data shares, so every test
            // writes the same ones.
            string version = Path.Combine(_source, AppConfig.Instance.ContentVersion);
            Directory.CreateDirectory(version);
            File.WriteAllBytes(Path.Combine(version, DeviceUtils.Instance.OSName),
                Bundle(("AssetBundleManifest", Encoding.UTF8.GetBytes("houses " + kHousesHash + "\nshops " + kShopsHash + "\n"))));
            var locations = new AssetMetaInfoDictionaryMessage();
            locations.data["House.prefab"] = new AssetMetaInfoMessage { assetName = "House", assetPath = "Assets/House.prefab", bundleName = "houses", bundleLocation = AppConfig.Instance.ContentVersion + "/houses" };
            locations.data["Shop.prefab"] = new AssetMetaInfoMessage { assetName = "Shop", assetPath = "Assets/Shop.prefab", bundleName = "shops", bundleLocation = AppConfig.Instance.ContentVersion + "/shops" };
            File.WriteAllBytes(Path.Combine(version, "assetBundleManifest_pb"),
                Bundle(("assetBundleManifest_pb.bytes", locations.Serialize())));
            File.WriteAllBytes(Path.Combine(version, "houses"), Bundle(("Assets/House.prefab", new byte[1])));
            PackageManager.PackageDownloadCompleted += _reported.Add;
        }

        public void Dispose()
        {
            PackageManager.PackageDownloadCompleted -= _reported.Add;
            Directory.Delete(_source, true);
        }

        // A package whose bundle fails to download is still reported, but stays not downloaded, so the next run
        // fetches it.
        [Fact]
        public void AFailedPackageIsReportedAndTheNextRunDownloadsIt()
        {
            Start(("shops", "shops"));
            GameServer.RunFramesUntil(() => _reported.Count > 0);
            Assert.False(PackageManager.Instance.IsDownloaded("shops"));

            File.WriteAllBytes(Path.Combine(_source, AppConfig.Instance.ContentVersion, "shops"), Bundle(("Assets/Shop.prefab", new byte[1])));
            // The asset manager lets the failed request go, then the next run starts.
            EngineLoop.RunFrames(2, 0.02f);
            PackageManager.Instance.StartDownloading();
            GameServer.RunFramesUntil(() => _reported.Count > 1);

            Assert.Equal(new[] { "shops", "shops" }, _reported);
            Assert.True(PackageManager.Instance.IsDownloaded("shops"));
        }

        /// <summary>
        /// The data holding the packages, loaded; the boot scene's performance tracker; AppInit's work once shared
        /// init has finished; the asset manager, initialized as after login.
        /// </summary>
        AssetManager Start(params (string Name, string Bundle)[] packages)
        {
            var content = new ContentPackagesMessage();
            foreach (var package in packages)
            {
                var message = new PackageMessage { name = package.Name };
                message.bundles.Add(package.Bundle);
                content.packages.Add(message);
            }
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("ContentPackages", content));
            // A run the last test's engine left is ended.
            PackageManager.Instance.StopDownloading();
            new GameObject("PerformanceTracker").AddComponent<PerformanceTracker>();
            DownloadManager.Instance.BaseUrl = new Uri(_source).AbsoluteUri;

            IGameContextModelLoader loader = GameContextModelLoaderFactory.GetGameContextModelLoader();
            new GameObject("AppInit").AddComponent<AppInit>();
            GameContextModelLoaderFactory.SetGameContextModelLoader(loader);
            ((Delegate)typeof(SharedInit).GetField("OnSharedInitFinished", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).DynamicInvoke();

            AssetManager assets = new GameObject("AssetManager").AddComponent<AssetManager>();
            assets.Initialize();
            return assets;
        }

        /// <summary>
        /// An asset bundle as the engine reads one: its entries are text assets.
        /// </summary>
        static byte[] Bundle(params (string Name, byte[] Bytes)[] entries)
        {
            var bytes = new MemoryStream();
            using (var zip = new ZipArchive(bytes, ZipArchiveMode.Create))
            {
                foreach (var entry in entries)
                {
                    using (Stream stream = zip.CreateEntry(entry.Name).Open())
                    {
                        stream.Write(entry.Bytes, 0, entry.Bytes.Length);
                    }
                }
            }
            return bytes.ToArray();
        }
    }
}
