// Stands in for the Unity engine: asset bundles, held in memory. A stand-in bundle is a zip archive:
// each entry is a TextAsset (named by its path, loadable by its file name too), an entry ending in ".unity"
// makes it a scene bundle, and the entry "AssetBundleManifest" holds the manifest, one bundle a line:
// "<bundle name> <32 hex digit hash> <dependency> <dependency> ...".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public struct Hash128
    {
        readonly uint _u0, _u1, _u2, _u3;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { _u0 = u32_0; _u1 = u32_1; _u2 = u32_2; _u3 = u32_3; }

        public bool isValid { get { return (_u0 | _u1 | _u2 | _u3) != 0; } }

        public static Hash128 Parse(string hashString)
        {
            string h = hashString.PadRight(32, '0');
            Func<int, uint> part = i => Convert.ToUInt32(h.Substring(i * 8, 8), 16);
            return new Hash128(part(0), part(1), part(2), part(3));
        }

        public override string ToString() { return string.Format("{0:x8}{1:x8}{2:x8}{3:x8}", _u0, _u1, _u2, _u3); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a._u0 == b._u0 && a._u1 == b._u1 && a._u2 == b._u2 && a._u3 == b._u3; }
        public static bool operator !=(Hash128 a, Hash128 b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Hash128 && this == (Hash128)obj; }
        public override int GetHashCode() { return (int)(_u0 ^ _u1 ^ _u2 ^ _u3); }
    }

    // Downloaded bundles kept by the file name the URL ends in and version, in memory: the callers ask by the
    // bundle's name or path, or by the downloaded URL's file name, for what they downloaded by its full URL. A new
    // start of the engine (EngineLoop.Reset) begins with none.
    public static class Caching
    {
        static readonly Dictionary<string, byte[]> Cache = new Dictionary<string, byte[]>();
        static readonly Dictionary<string, DateTime> Used = new Dictionary<string, DateTime>();

        public static bool ready { get { return true; } }
        /// <summary>
        /// Neither limit is enforced here: entries are never evicted, whereas Unity removes cached
        /// bundles once they pass expirationDelay or exceed maximumAvailableDiskSpace.
        /// </summary>
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static int expirationDelay { get; set; } = 150 * 24 * 3600;

        public static long spaceOccupied
        {
            get { lock (Cache) return Cache.Values.Sum(b => (long)b.Length); }
        }

        static string Key(string url, Hash128 hash) { return Path.GetFileName(url) + "#" + hash; }

        internal static byte[] Get(string url, Hash128 hash)
        {
            lock (Cache)
            {
                byte[] bytes;
                return Cache.TryGetValue(Key(url, hash), out bytes) ? bytes : null;
            }
        }

        internal static void Put(string url, Hash128 hash, byte[] bytes)
        {
            lock (Cache)
            {
                Cache[Key(url, hash)] = bytes;
                Used[Key(url, hash)] = DateTime.UtcNow;
            }
        }

        internal static void Clear()
        {
            lock (Cache)
            {
                Cache.Clear();
                Used.Clear();
            }
        }

        public static bool IsVersionCached(string url, int version) { return IsVersionCached(url, new Hash128(0, 0, 0, (uint)version)); }
        public static bool IsVersionCached(string url, Hash128 hash) { return Get(url, hash) != null; }

        public static bool MarkAsUsed(string url, Hash128 hash)
        {
            lock (Cache)
            {
                if (!Cache.ContainsKey(Key(url, hash))) return false;
                Used[Key(url, hash)] = DateTime.UtcNow;
                return true;
            }
        }
    }

    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, string[]> Lines = new Dictionary<string, string[]>();

        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            string[] line;
            return Lines.TryGetValue(assetBundleName, out line) && line.Length > 1 ? Hash128.Parse(line[1]) : new Hash128();
        }

        // The bundle's dependencies and theirs.
        public string[] GetAllDependencies(string assetBundleName)
        {
            var found = new List<string>();
            var pending = new Stack<string>(new[] { assetBundleName });
            while (pending.Count > 0)
            {
                string[] line;
                if (!Lines.TryGetValue(pending.Pop(), out line)) continue;
                foreach (string d in line.Skip(2))
                    if (!found.Contains(d)) { found.Add(d); pending.Push(d); }
            }
            return found.ToArray();
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> _entries = new Dictionary<string, byte[]>();

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            var bundle = new AssetBundle();
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries.Where(e => e.Name != ""))
                        using (var s = new MemoryStream())
                        {
                            e.Open().CopyTo(s);
                            bundle._entries[e.FullName] = s.ToArray();
                        }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
            return bundle;
        }

        public bool isStreamedSceneAssetBundle { get { return _entries.Keys.Any(k => k.EndsWith(".unity", StringComparison.OrdinalIgnoreCase)); } }

        public string[] GetAllAssetNames() { return _entries.Keys.Where(k => k != "AssetBundleManifest").Select(k => k.ToLowerInvariant()).ToArray(); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        // By path or file name (with or without extension), ignoring case.
        public Object LoadAsset(string name, Type type)
        {
            string key = _entries.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileName(k), name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileNameWithoutExtension(k), name, StringComparison.OrdinalIgnoreCase));
            if (key == null) return null;
            Object asset = key == "AssetBundleManifest" ? Manifest(_entries[key]) : new TextAsset(_entries[key]) { name = Path.GetFileNameWithoutExtension(key) };
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        static AssetBundleManifest Manifest(byte[] bytes)
        {
            var manifest = new AssetBundleManifest { name = "AssetBundleManifest" };
            foreach (string line in new TextAsset(bytes).text.Split('\n'))
            {
                string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0) manifest.Lines[parts[0]] = parts;
            }
            return manifest;
        }

        public Object[] LoadAllAssets() { return _entries.Keys.Select(k => LoadAsset(k)).ToArray(); }

        // Done at the start of the next frame.
        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var request = new AssetBundleRequest();
            EngineLoop.NextFrame.Add(() => { request.asset = LoadAsset(name, type); request.allAssets = new[] { request.asset }; request.Complete(); });
            return request;
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            var request = new AssetBundleRequest();
            EngineLoop.NextFrame.Add(() => { request.allAssets = LoadAllAssets(); request.asset = request.allAssets.FirstOrDefault(); request.Complete(); });
            return request;
        }

        /// <summary>
        /// unloadAllLoadedObjects is ignored here, so assets already loaded from the bundle stay
        /// usable; Unity destroys them when the argument is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            _entries.Clear();
            DestroyImmediate(this);
        }
    }
}
