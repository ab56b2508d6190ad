// Stand-in for the Unity engine: a handle to a loaded scene.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name
        {
            get { return data != null ? data.name : null; }
        }

        public GameObject[] GetRootGameObjects()
        {
            return data != null ? data.roots.ToArray() : new GameObject[0];
        }
    }

    /// <summary>
    /// What the engine keeps about one loaded scene.
    /// </summary>
    internal sealed class SceneData
    {
        internal readonly string name;
        internal readonly List<GameObject> roots = new List<GameObject>();
        internal bool loaded = true;

        internal SceneData(string name)
        {
            this.name = name;
        }
    }
}
