// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are names only; loading and unloading finish on the next frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly string sceneName;
        internal Scene(string name) { sceneName = name; }
        public string name { get { return sceneName; } }
        public bool isLoaded { get { return SceneManager.loaded.Contains(sceneName); } }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The player starts in one scene, "main"; the objects made at run time go into it.
        /// </summary>
        internal static string activeScene = "main";
        internal static readonly List<string> loaded = new List<string> { "main" };

        public static Scene GetSceneByName(string name) { return new Scene(name); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return new AsyncOperation(() =>
            {
                if (mode == LoadSceneMode.Single)
                {
                    foreach (string other in loaded.ToList())
                        Unload(other);
                    activeScene = sceneName;
                }
                if (!loaded.Contains(sceneName))
                    loaded.Add(sceneName);
            });
        }

        /// <summary>
        /// Null when the scene is not loaded. The scene's root objects are destroyed.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (!loaded.Contains(sceneName))
                return null;
            return new AsyncOperation(() => Unload(sceneName));
        }

        static void Unload(string sceneName)
        {
            loaded.Remove(sceneName);
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && g.sceneName == sceneName).ToList())
                Object.Destroy(go);
        }
    }
}
