// Stand-in for the Unity engine: calls the Awake and Start messages on components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Awake and Start run when the adding, copying or scene-building code calls them, not from a
    /// player loop.
    /// </summary>
    internal static class Lifecycle
    {
        private const BindingFlags DeclaredInstanceMethods =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

        internal static void Awake(Component component)
        {
            Call(component, "Awake");
        }

        internal static void Start(Component component)
        {
            if (component is MonoBehaviour)
            {
                Call(component, "Start");
            }
        }

        /// <summary>
        /// Calls the most-derived parameterless instance method with that name, whatever its
        /// access. An exception is logged, as the engine does, and does not stop the caller.
        /// </summary>
        private static void Call(Component component, string methodName)
        {
            MethodInfo method = Find(component.GetType(), methodName);
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(component, null);
                var behaviour = component as MonoBehaviour;
                // Awake may also return an enumerator and start a coroutine here, whereas Unity
                // lets Start but not Awake be a coroutine.
                if (result is IEnumerator routine && behaviour != null)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogError(ex.InnerException ?? ex);
            }
        }

        private static MethodInfo Find(Type type, string methodName)
        {
            MethodInfo method;
            if (found.TryGetValue((type, methodName), out method))
            {
                return method;
            }
            for (Type t = type; t != null && method == null; t = t.BaseType)
            {
                foreach (MethodInfo candidate in t.GetMethods(DeclaredInstanceMethods))
                {
                    if (candidate.Name == methodName && candidate.GetParameters().Length == 0
                        && !candidate.ContainsGenericParameters)
                    {
                        method = candidate;
                        break;
                    }
                }
            }
            found[(type, methodName)] = method;
            return method;
        }
    }
}
