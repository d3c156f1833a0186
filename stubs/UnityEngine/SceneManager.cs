// Stands in for the Unity engine: scenes. A scene is built by a factory that the host registers
// (EngineScenes.Register); the engine awakes its objects once the factory returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    // The scenes of the build, for the host to register: each factory creates the scene's root GameObjects.
    //   EngineScenes.Register(string path, Action build)   path is a name ("LoginScene") or a path; build index = order of registration
    public static class EngineScenes
    {
        internal static readonly List<KeyValuePair<string, Action>> Factories = new List<KeyValuePair<string, Action>>();

        public static void Register(string path, Action build)
        {
            int i = Find(path);
            if (i >= 0) Factories[i] = new KeyValuePair<string, Action>(path, build);
            else Factories.Add(new KeyValuePair<string, Action>(path, build));
        }

        internal static int Find(string nameOrPath)
        {
            return Factories.FindIndex(f => f.Key == nameOrPath || Path.GetFileNameWithoutExtension(f.Key) == nameOrPath);
        }
    }

    internal sealed class SceneData
    {
        internal string Path;
        internal int BuildIndex = -1;
        internal bool Loaded;
        // Objects of a dormant scene (a scene being built, or prefab assets) are not active in the hierarchy.
        internal bool Dormant;
    }

    public struct Scene
    {
        internal readonly SceneData Data;

        internal Scene(SceneData data) { Data = data; }

        public string path { get { return Data == null ? "" : Data.Path; } }
        public string name { get { return Data == null ? "" : Path.GetFileNameWithoutExtension(Data.Path); } }
        public int buildIndex { get { return Data == null ? -1 : Data.BuildIndex; } }
        public bool isLoaded { get { return Data != null && Data.Loaded; } }
        public bool IsValid() { return Data != null; }
        internal bool Dormant { get { return Data != null && Data.Dormant; } }

        public GameObject[] GetRootGameObjects()
        {
            SceneData data = Data;
            // Returns the scene's roots even when the scene is not loaded, where Unity throws an
            // ArgumentException.
            return GameObject.All().Where(g => g.transform.parent == null && g._scene.Data == data).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.Data == b.Data; }
        public static bool operator !=(Scene a, Scene b) { return a.Data != b.Data; }
        public override bool Equals(object other) { return other is Scene && this == (Scene)other; }
        public override int GetHashCode() { return Data == null ? 0 : Data.GetHashCode(); }
    }

    public static class SceneManager
    {
        static Scene _active, _building;
        static readonly List<Scene> Loaded = new List<Scene>();
        internal static Scene DontDestroyScene, AssetScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        static SceneManager() { Reset(); }

        internal static void Reset()
        {
            Loaded.Clear();
            // Before any load, the active scene has an empty path and build index -1 and holds
            // whatever was made outside a build. A Unity player starts with build scene 0 loaded.
            _active = new Scene(new SceneData { Path = "", Loaded = true });
            Loaded.Add(_active);
            _building = default(Scene);
            DontDestroyScene = new Scene(new SceneData { Path = "DontDestroyOnLoad", Loaded = true });
            AssetScene = new Scene(new SceneData { Path = "Assets", Dormant = true });
        }

        // Whether a scene or an asset is being built (its objects are loaded, not made at runtime).
        internal static bool Building { get { return _building.IsValid(); } }

        // Where a new GameObject goes: the scene being built, else the active scene.
        internal static Scene SceneForNewObjects { get { return _building.IsValid() ? _building : _active; } }

        // Runs build with new objects going to the asset scene (prefabs: never awake, never found).
        internal static void BuildAsset(Action build)
        {
            Scene saved = _building;
            _building = AssetScene;
            try { build(); }
            finally { _building = saved; }
        }

        public static int sceneCount { get { return Loaded.Count; } }
        public static Scene GetActiveScene() { return _active; }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Scene old = _active;
            _active = scene;
            if (old != scene && activeSceneChanged != null) activeSceneChanged(old, scene);
            return true;
        }

        public static Scene GetSceneByName(string name) { return Loaded.FirstOrDefault(s => s.name == name || s.path == name); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadSceneAsync(sceneBuildIndex, mode); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadSceneAsync(EngineScenes.Find(sceneName), mode, sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(sceneBuildIndex, mode, "#" + sceneBuildIndex); }

        // The load happens at the start of a later frame, once allowSceneActivation is true.
        static AsyncOperation LoadSceneAsync(int index, LoadSceneMode mode, string what)
        {
            if (index < 0 || index >= EngineScenes.Factories.Count)
            {
                Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            Action poll = null;
            poll = () =>
            {
                if (!op.allowSceneActivation) { op.progress = 0.9f; EngineLoop.NextFrame.Add(poll); return; }
                Load(index, mode);
                op.Complete();
            };
            EngineLoop.NextFrame.Add(poll);
            return op;
        }

        static void Load(int index, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (Scene s in Loaded.ToList()) Unload(s);
            }
            var scene = new Scene(new SceneData { Path = EngineScenes.Factories[index].Key, BuildIndex = index, Loaded = true, Dormant = true });
            Scene saved = _building;
            _building = scene;
            try { EngineScenes.Factories[index].Value(); }
            finally { _building = saved; }
            scene.Data.Dormant = false;
            Loaded.Add(scene);
            if (mode == LoadSceneMode.Single) SetActiveScene(scene);
            foreach (GameObject root in scene.GetRootGameObjects()) root.ActivateTree();
            if (sceneLoaded != null) sceneLoaded(scene, mode);
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) b.Message("OnLevelWasLoaded", index);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // Any loaded scene can be unloaded here, the last one too, which Unity refuses.
            if (!scene.isLoaded) return null;
            var op = new AsyncOperation();
            EngineLoop.NextFrame.Add(() => { Unload(scene); op.Complete(); });
            return op;
        }

        static void Unload(Scene scene)
        {
            foreach (GameObject root in scene.GetRootGameObjects()) root.DestroyNow();
            scene.Data.Loaded = false;
            // An active scene unloaded through UnloadSceneAsync stays the active one here and
            // activeSceneChanged does not fire, while Unity makes another loaded scene active.
            Loaded.Remove(scene);
            if (sceneUnloaded != null) sceneUnloaded(scene);
        }
    }
}
