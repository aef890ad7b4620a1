// Stand-in for Unity's SceneManager: the host registers a builder per scene name; a load
// replaces every object of the current scene at the end of the frame and runs the builder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;

        /// <summary>False for the scene of a prefab asset, which belongs to none.</summary>
        public bool IsValid() { return name != null; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string activeScene = "";
        static string pendingScene;
        static AsyncOperation pendingOperation;

        public static void Register(string sceneName, Action builder) { builders[sceneName] = builder; }

        public static Scene GetActiveScene() { return new Scene { name = activeScene }; }

        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            pendingScene = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        internal static void ApplyPendingLoad()
        {
            if (pendingScene == null) return;
            string sceneName = pendingScene;
            pendingScene = null;
            EngineLoop.BeforeSceneUnload?.Invoke();
            EngineLoop.ClearScene();
            activeScene = sceneName;
            Debug.Log("[scene] " + sceneName + " loaded");
            builders[sceneName]();
            if (pendingOperation != null)
            {
                pendingOperation.progress = 1f;
                pendingOperation.isDone = true;
                pendingOperation = null;
            }
        }
    }
}
