// Stand-in for the Unity engine: the base of everything attached to a GameObject.
namespace UnityEngine
{
    /// <summary>
    /// Lookups go through the owner that Attach sets; an unattached component gives default values
    /// or an empty array.
    /// </summary>
    public class Component : Object
    {
        private GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner != null ? owner.transform : null; }
        }

        /// <summary>
        /// A component's name is its GameObject's name.
        /// </summary>
        public new string name
        {
            get { return owner != null ? owner.name : base.name; }
            set
            {
                base.name = value;
                if (owner != null)
                {
                    owner.name = value;
                }
            }
        }

        public T GetComponent<T>()
        {
            return owner != null ? owner.GetComponent<T>() : default(T);
        }

        public T GetComponentInChildren<T>()
        {
            return owner != null ? owner.GetComponentInChildren<T>() : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return owner != null ? owner.GetComponentsInChildren<T>(includeInactive) : new T[0];
        }

        internal void Attach(GameObject go)
        {
            owner = go;
            base.name = go.name;
        }
    }
}
