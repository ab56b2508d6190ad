// Stand-in for the Unity engine: a named object in the hierarchy that holds components.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Adding, activating and destroying take effect at once and send none of Unity's OnEnable,
    /// OnDisable or OnDestroy messages.
    /// </summary>
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private readonly Transform ownTransform;
        private bool active = true;
        private bool destroyed;

        // The scene this object (or its root) was placed in; null for objects outside any scene.
        internal SceneData scene;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = (Transform)AttachNew(typeof(Transform), false);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !active)
                {
                    return false;
                }
                Transform parent = ownTransform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Unlike Unity, only the flag changes: no enable or disable message is sent, and no
        /// pending Awake runs.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (Component component in CollectComponents(includeInactive))
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            foreach (Component component in CollectComponents(includeInactive))
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                Debug.LogError("GameObject '" + name + "' already has a Transform.");
                return null;
            }
            return AttachNew(type, true);
        }

        internal bool IsDestroyed
        {
            get { return destroyed; }
        }

        internal IReadOnlyList<Component> ComponentList
        {
            get { return components; }
        }

        internal Component AttachNew(Type type, bool runAwake)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters)
            {
                throw new ArgumentException("'" + type.FullName + "' is not a component type that can be added.");
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            components.Add(component);
            // Awake runs here even on an inactive object, where Unity waits until the object
            // becomes active, and Start is not run, where Unity runs it before the component's
            // first update.
            if (runAwake)
            {
                Lifecycle.Awake(component);
            }
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            components.Remove(component);
        }

        /// <summary>
        /// Unity delays destruction until after the current update loop; here the object leaves its
        /// parent and is marked destroyed at once.
        /// </summary>
        internal void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            ownTransform.Detach();
            MarkDestroyed();
        }

        private void MarkDestroyed()
        {
            destroyed = true;
            for (int i = 0; i < ownTransform.childCount; i++)
            {
                ownTransform.GetChild(i).gameObject.MarkDestroyed();
            }
        }

        /// <summary>
        /// Components of this object and its descendants, depth-first with parents first.
        /// </summary>
        internal List<Component> CollectComponents(bool includeInactive)
        {
            var found = new List<Component>();
            Collect(this, includeInactive, found);
            return found;
        }

        private static void Collect(GameObject go, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.components);
            for (int i = 0; i < go.ownTransform.childCount; i++)
            {
                Collect(go.ownTransform.GetChild(i).gameObject, includeInactive, found);
            }
        }
    }
}
