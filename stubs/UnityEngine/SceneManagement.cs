// Stands in for UnityEngine.SceneManagement. Scenes are not stored, so loading a scene by name gives an
// empty scene of that name; a scene is found by its name whatever its case, as in the engine. As in the
// engine, LoadScene / LoadSceneAsync complete at the start of the next frame: Single mode destroys the
// objects of every other loaded scene (raising sceneUnloaded for each) and makes the new scene active;
// then sceneLoaded and the OnLevelWasLoaded message go out. Build indices are handed out by name in the
// order scenes are first loaded (the start-up scene, named "Startup", is 0). DontDestroyOnLoad objects
// live in a scene of their own that never unloads.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal sealed class SceneData
    {
        internal string name;
        internal int buildIndex;
        internal bool loaded = true;
    }

    public struct Scene
    {
        internal readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name { get { return data?.name; } }
        internal bool isLoaded { get { return data != null && data.loaded; } }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, int> buildIndices = new Dictionary<string, int>();
        static readonly List<SceneData> scenes = new List<SceneData>();
        internal static SceneData activeData = NewScene("Startup");
        internal static readonly SceneData dontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1 };

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        static SceneData NewScene(string name)
        {
            if (!buildIndices.TryGetValue(name, out int index)) buildIndices[name] = index = buildIndices.Count;
            var s = new SceneData { name = name, buildIndex = index };
            scenes.Add(s);
            return s;
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData s in scenes) if (string.Equals(s.name, name, System.StringComparison.OrdinalIgnoreCase)) return new Scene(s);
            return default(Scene);
        }
        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (SceneData s in scenes) if (s.buildIndex == buildIndex) return new Scene(s);
            return default(Scene);
        }
        public static Scene[] GetAllScenes()
        {
            var all = new Scene[scenes.Count];
            for (int i = 0; i < all.Length; i++) all[i] = new Scene(scenes[i]);
            return all;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            HeadlessLoop.Post(() =>
            {
                if (mode == LoadSceneMode.Single)
                    foreach (SceneData old in scenes.ToArray()) Unload(old);
                SceneData s = NewScene(sceneName);
                if (mode == LoadSceneMode.Single) activeData = s;
                op.Finish();
                sceneLoaded?.Invoke(new Scene(s), mode);
                HeadlessLoop.Broadcast(MonoBehaviour.Msg.OnLevelWasLoaded, s.buildIndex);
            });
            return op;
        }

        // The last loaded scene cannot be unloaded.
        public static bool UnloadScene(string sceneName) { return UnloadScene(GetSceneByName(sceneName)); }
        public static bool UnloadScene(Scene scene)
        {
            if (!scene.isLoaded || !scenes.Contains(scene.data)) return false;
            if (scenes.Count == 1)
            {
                Debug.LogWarning("Unloading the last loaded scene " + scene.name + " is not supported.");
                return false;
            }
            Unload(scene.data);
            return true;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.isLoaded || scenes.Count == 1) return null;
            var op = new AsyncOperation();
            HeadlessLoop.Post(() => { UnloadScene(scene); op.Finish(); });
            return op;
        }

        static void Unload(SceneData s)
        {
            foreach (GameObject go in GameObject.live.ToArray())
                if (go && go.transform.parent == null && go.sceneData == s) go.DestroyNow();
            scenes.Remove(s);
            s.loaded = false;
            if (activeData == s) activeData = scenes.Count > 0 ? scenes[0] : null;
            sceneUnloaded?.Invoke(new Scene(s));
        }
    }
}
