// Stand-in for the Unity engine: loads and unloads scenes, which here are built from the scene's script.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<SceneData> loaded = new List<SceneData>();
        private static SceneData active;

        public static int sceneCount
        {
            get { return loaded.Count; }
        }

        public static Scene GetSceneAt(int index)
        {
            return new Scene(loaded[index]);
        }

        /// <summary>
        /// The last scene loaded in Single mode, or else the last scene loaded.
        /// </summary>
        public static Scene GetActiveScene()
        {
            if (active != null && active.loaded)
            {
                return new Scene(active);
            }
            return loaded.Count > 0 ? new Scene(loaded[loaded.Count - 1]) : new Scene(null);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// Builds the scene at once: a root object named after the scene holding the game script
        /// of the same name, with its engine-object fields filled; then Awake and Start run.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            System.Type sceneType = SceneBuilder.FindSceneType(sceneName);
            if (sceneType == null)
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build");
                return;
            }

            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData scene in loaded.ToArray())
                {
                    Unload(scene);
                }
            }

            var data = new SceneData(sceneName);
            loaded.Add(data);
            if (mode == LoadSceneMode.Single)
            {
                active = data;
            }
            SceneBuilder.Build(data, sceneType);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneData scene = loaded.Find(s => s.name == sceneName);
            if (scene == null)
            {
                Debug.LogError("Scene '" + sceneName + "' is not loaded");
                return null;
            }
            Unload(scene);
            return new AsyncOperation();
        }

        private static void Unload(SceneData scene)
        {
            foreach (GameObject root in scene.roots.ToArray())
            {
                Object.Destroy(root);
            }
            scene.roots.Clear();
            scene.loaded = false;
            loaded.Remove(scene);
            if (active == scene)
            {
                active = null;
            }
        }
    }
}
