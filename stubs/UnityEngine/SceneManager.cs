// Stand-in for UnityEngine.SceneManagement (the Unity engine can't be had here): scenes are not written, so
// loading one by name gives an empty scene - the old scene's objects are destroyed (except DontDestroyOnLoad ones)
// at the start of the next frame, then sceneLoaded is raised (the player fills the scene there if it wants).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        // Every root object, DontDestroyOnLoad ones too (the player walks the scene from here).
        public GameObject[] GetRootGameObjects() => EngineLoop.s_roots.Select(t => t.gameObject).ToArray();
    }

    public static class SceneManager
    {
        sealed class Load : AsyncOperation
        {
            public Scene scene; public LoadSceneMode mode;
            public override float progress => isDone ? 1f : 0.9f;
        }

        static readonly List<Load> s_pending = new();
        static Scene s_active = new Scene { name = "" };

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => s_active;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Queue(new Scene { name = sceneBuildIndex.ToString() }, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Queue(new Scene { name = sceneName }, mode);

        static AsyncOperation Queue(Scene s, LoadSceneMode mode)
        {
            var l = new Load { scene = s, mode = mode };
            s_pending.Add(l);
            return l;
        }

        internal static void LoadPending()
        {
            foreach (var l in s_pending.ToArray())
            {
                if (!l.allowSceneActivation) continue;
                s_pending.Remove(l);
                if (l.mode == LoadSceneMode.Single)
                {
                    foreach (var t in EngineLoop.s_roots.ToArray()) if (!t.gameObject.m_keep) Object.DestroyImmediate(t.gameObject);
                    s_active = l.scene;
                }
                l.Finish();
                sceneLoaded?.Invoke(l.scene, l.mode);
            }
        }

        internal static void Reset()
        {
            s_pending.Clear();
            s_active = new Scene { name = "" };
        }
    }
}
