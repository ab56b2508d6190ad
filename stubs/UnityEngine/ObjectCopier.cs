// Stand-in for the Unity engine: the copying done by Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which copies only serialized fields, every declared instance field of a
    /// component class below the engine's base classes is copied, private and non-serialized fields
    /// included.
    /// </summary>
    internal static class ObjectCopier
    {
        private const BindingFlags DeclaredInstanceFields =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Copy(Object original, Transform parent)
        {
            GameObject sourceObject = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceComponent != null)
            {
                sourceObject = sourceComponent.gameObject;
                if (sourceObject == null)
                {
                    throw new ArgumentException("The component to instantiate is not attached to a GameObject.");
                }
            }
            if (sourceObject == null)
            {
                return CopyAsset(original);
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(sourceObject, map);
            copy.name = sourceObject.name + "(Clone)";

            foreach (KeyValuePair<object, object> pair in map)
            {
                Component from = pair.Key as Component;
                if (from != null && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }

            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }

            // Awake runs on every copied component, those on inactive objects included, where
            // Unity waits for an object to become active.
            foreach (Component component in copy.CollectComponents(true))
            {
                Lifecycle.Awake(component);
            }

            if (sourceComponent != null)
            {
                return (Object)map[sourceComponent];
            }
            return copy;
        }

        private static Object CopyAsset(Object original)
        {
            MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            Object copy = (Object)clone.Invoke(original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            // Of the Transform only localScale carries over, where Unity copies the whole
            // transform.
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;

            foreach (Component component in source.ComponentList)
            {
                if (component is Transform)
                {
                    continue;
                }
                map[component] = copy.AttachNew(component.GetType(), false);
            }

            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject childCopy = CopyTree(source.transform.GetChild(i).gameObject, map);
                childCopy.transform.AttachTo(copy.transform);
            }
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != null; type = type.BaseType)
            {
                if (IsEngineInternal(type))
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(DeclaredInstanceFields))
                {
                    field.SetValue(to, CopyValue(field.GetValue(from), field.FieldType, map));
                }
            }
        }

        // The bookkeeping of these base types is set up by the copy itself, not copied field by field.
        private static bool IsEngineInternal(Type type)
        {
            return type == typeof(object) || type == typeof(Object) || type == typeof(Component)
                || type == typeof(MonoBehaviour) || type == typeof(Transform);
        }

        private static object CopyValue(object value, Type fieldType, Dictionary<object, object> map)
        {
            if (value == null || value is Delegate || typeof(Delegate).IsAssignableFrom(fieldType))
            {
                return null;
            }
            if (value is GameObject || value is Component)
            {
                object mapped;
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }
            Type valueType = value.GetType();
            if (IsUnityEvent(valueType))
            {
                // Listeners belong to the original, so the copy starts with an empty event.
                return Activator.CreateInstance(valueType, true);
            }
            if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(List<>)
                && MayHoldSceneObjects(valueType.GetGenericArguments()[0]))
            {
                var list = (IList)Activator.CreateInstance(valueType);
                foreach (object item in (IList)value)
                {
                    list.Add(MapItem(item, map));
                }
                return list;
            }
            if (valueType.IsArray && valueType.GetArrayRank() == 1 && MayHoldSceneObjects(valueType.GetElementType()))
            {
                var source = (Array)value;
                Array array = Array.CreateInstance(valueType.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    array.SetValue(MapItem(source.GetValue(i), map), i);
                }
                return array;
            }
            // Any other reference, such as an instance of a serializable class, is shared with the
            // original, where Unity gives the copy its own instance.
            return value;
        }

        private static object MapItem(object item, Dictionary<object, object> map)
        {
            object mapped;
            if (item != null && map.TryGetValue(item, out mapped))
            {
                return mapped;
            }
            return item;
        }

        private static bool MayHoldSceneObjects(Type elementType)
        {
            return typeof(Object).IsAssignableFrom(elementType) || elementType.IsInterface || elementType == typeof(object);
        }

        private static bool IsUnityEvent(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t == typeof(UnityEvent) || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(UnityEvent<,>)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
