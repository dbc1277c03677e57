// Stand-in for UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode).
// Scenes are C# builders registered by name (SceneManager.Register); like Unity, loads and unloads requested
// during a frame are carried out at the start of the next frame (Engine.BeforeInput).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly string _name;
        internal Scene(string name) { _name = name; }
        public string name => _name;
        public bool isLoaded => _name != null && SceneManager.IsLoaded(_name);
        public bool IsValid() => _name != null && (isLoaded || SceneManager.BuildingScene == _name);
    }

    public static class SceneManager
    {
        // The scene every object belongs to before any scene is loaded (Unity's untitled scene).
        const string Untitled = "";
        static readonly Dictionary<string, Action> _builders = new Dictionary<string, Action>();
        static readonly List<string> _loaded = new List<string> { Untitled };
        static readonly List<Action> _pending = new List<Action>();
        static string _active = Untitled;

        // Stand-in API: name of the scene whose builder is running (its new root objects belong to it), else null.
        public static string BuildingScene { get; private set; }

        static SceneManager()
        {
            Engine.BeforeInput += ProcessPending;
            Engine.Resetting += Reset;
            Sync();
        }

        // Stand-in API: the C# builder that creates a scene's objects (what Unity's scene file holds).
        public static void Register(string sceneName, Action build) => _builders[sceneName] = build;

        public static Scene GetSceneByName(string name)
        {
            name = name ?? Untitled;
            return IsLoaded(name) || name == BuildingScene ? new Scene(name) : default;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null || !_builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            _pending.Add(() => Load(sceneName, mode));
        }

        public static void UnloadSceneAsync(string sceneName)
        {
            var scene = GetSceneByName(sceneName);
            if (!scene.IsValid() || scene.name == Engine.DontDestroyScene)
            {
                Debug.LogError("Scene to unload is invalid");
                return;
            }
            string name = scene.name;
            _pending.Add(() =>
            {
                if (!_loaded.Contains(name)) return;
                if (_loaded.Count == 1) { Debug.LogError("Unloading the last loaded scene " + name + " is not supported"); return; }
                Unload(name);
            });
        }

        // Drops every loaded scene (objects are destroyed by Engine.Reset); registered builders stay.
        public static void Reset()
        {
            _loaded.Clear(); _loaded.Add(Untitled);
            _active = Untitled; BuildingScene = null; _pending.Clear();
            Engine.BeforeInput -= ProcessPending;
            Engine.BeforeInput += ProcessPending;
            Sync();
        }

        internal static bool IsLoaded(string name) => name == Engine.DontDestroyScene || _loaded.Contains(name);
        internal static IEnumerable<GameObject> Roots(string name) =>
            Engine.AllGameObjects.Where(g => g.transform.parent == null && (g._sceneName ?? Untitled) == name);

        static void Sync() => Engine.SceneForNewObjects = BuildingScene ?? _active;

        static void ProcessPending()
        {
            var now = _pending.ToList();
            _pending.Clear();
            foreach (var run in now) run();
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var s in _loaded.ToList()) Unload(s);
            var saved = BuildingScene;
            BuildingScene = name;
            Sync();
            Engine.BeginDeferredActivation();
            try { _builders[name](); }
            catch (Exception e) { Debug.LogException(e); }
            finally { BuildingScene = saved; Engine.EndDeferredActivation(); }
            if (!_loaded.Contains(name)) _loaded.Add(name);
            if (mode == LoadSceneMode.Single || !_loaded.Contains(_active)) _active = name;
            Sync();
        }

        static void Unload(string name)
        {
            var roots = Roots(name).ToList();
            _loaded.Remove(name);
            if (_active == name) _active = _loaded.FirstOrDefault() ?? Untitled;
            Sync();
            foreach (var r in roots) Object.DestroyImmediate(r);
        }
    }
}
