// Stands in for the Unity engine: assets loaded by path, from factories the host registers (prefabs and other
// objects) and from files under a folder (TextAssets):
//   EngineResources.RegisterPrefab(string path, Func<GameObject> build)   build runs once, on first load; its objects never awake
//   EngineResources.Register(string path, Func<Object> build)             any other asset (ScriptableObject ...)
//   EngineResources.Folder                                                 the folder of files; "dir/name" loads dir/name.<any extension>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineResources
    {
        internal static readonly Dictionary<string, Func<Object>> Factories = new Dictionary<string, Func<Object>>();
        internal static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void Register(string path, Func<Object> build)
        {
            Factories[path] = build;
            Loaded.Remove(path);
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            Register(path, () =>
            {
                GameObject prefab = null;
                SceneManager.BuildAsset(() => prefab = build());
                return prefab;
            });
        }

        internal static Object Load(string path)
        {
            Object asset;
            if (Loaded.TryGetValue(path, out asset) && asset) return asset;
            Func<Object> build;
            if (Factories.TryGetValue(path, out build)) asset = build();
            else
            {
                string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
                if (file == null) return null;
                // Every matching file loads as a TextAsset of its raw bytes, whatever its
                // extension. Unity instead imports images, sounds and other files as their own
                // asset types and makes TextAssets only from text and bytes files.
                asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            if (asset != null) Loaded[path] = asset;
            return asset;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] _bytes;

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        public TextAsset(byte[] bytes) { _bytes = bytes; }

        public byte[] bytes { get { return _bytes; } }
        public string text { get { return Encoding.UTF8.GetString(_bytes); } }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        /// <summary>
        /// The instance is only constructed, so no Awake or OnEnable runs here, while Unity's
        /// CreateInstance calls both.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = EngineResources.Load(path);
            if (asset != null && !systemTypeInstance.IsInstanceOfType(asset))
            {
                var go = asset as GameObject;
                asset = go != null && typeof(Component).IsAssignableFrom(systemTypeInstance) ? go.GetComponent(systemTypeInstance) : null;
            }
            return asset;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        // Done at the start of the next frame.
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest();
            EngineLoop.NextFrame.Add(() => { request.asset = Load(path, type); request.Complete(); });
            return request;
        }

        // Every object, also inactive ones and assets.
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = Object.Live.Where(o => !o._destroyed && type.IsInstanceOfType(o)).ToList();
            var result = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(result);
            return result;
        }

        // Assets loaded from files are read again on the next Load.
        public static AsyncOperation UnloadUnusedAssets()
        {
            foreach (var pair in EngineResources.Loaded.Where(p => !EngineResources.Factories.ContainsKey(p.Key)).ToList())
                EngineResources.Loaded.Remove(pair.Key);
            var op = new AsyncOperation();
            // The operation is already complete when returned, while Unity's finishes on a later
            // frame.
            op.Complete();
            return op;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            // Only drops the cache entries that hold the asset. The object itself is not destroyed
            // and not checked, while Unity refuses GameObjects and components with an error.
            foreach (var pair in EngineResources.Loaded.Where(p => p.Value == assetToUnload).ToList())
                EngineResources.Loaded.Remove(pair.Key);
        }
    }
}
