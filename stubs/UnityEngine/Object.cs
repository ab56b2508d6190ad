// Stand-in for the Unity engine: the base of every engine object, with copying and destroying.
using System;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject (or the GameObject of a Component) with its children and components,
        /// runs Awake on the copy's components and returns the copy (or its matching component).
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (ReferenceEquals(original, null))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return (T)ObjectCopier.Copy(original, parent);
        }

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.DestroyNow();
                return;
            }
            Component component = obj as Component;
            if (component != null)
            {
                if (component is Transform)
                {
                    Debug.LogError("Can't destroy a Transform; destroy its GameObject instead.");
                    return;
                }
                if (component.gameObject != null)
                {
                    component.gameObject.RemoveComponent(component);
                }
            }
        }

        public override string ToString()
        {
            Component component = this as Component;
            string shownName = component != null ? component.name : name;
            return (shownName ?? "") + " (" + GetType().FullName + ")";
        }
    }
}
