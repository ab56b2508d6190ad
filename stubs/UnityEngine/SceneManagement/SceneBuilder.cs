// Stand-in for the Unity engine: builds what a scene file would hold, from the scene's script alone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Stands in for a scene file: the scene becomes one root object carrying the script class
    /// named after the scene, and that script's empty serialized fields get fresh, blank objects,
    /// so the values, layout and links an editor would set are absent.
    /// </summary>
    internal static class SceneBuilder
    {
        // Nesting limit for filling the game's own components, which stops reference cycles.
        private const int MaxDepth = 4;

        private const BindingFlags DeclaredInstanceFields =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Assembly engine = typeof(Object).Assembly;

        /// <summary>
        /// The game's MonoBehaviour class whose simple name is the scene's name, searching the
        /// loaded assemblies first and then the program folder's assemblies.
        /// </summary>
        internal static Type FindSceneType(string sceneName)
        {
            if (string.IsNullOrEmpty(sceneName))
            {
                return null;
            }
            Type found = SearchLoaded(sceneName);
            if (found == null)
            {
                LoadProgramAssemblies();
                found = SearchLoaded(sceneName);
            }
            return found;
        }

        internal static void Build(SceneData scene, Type sceneType)
        {
            var root = new GameObject(scene.name);
            root.scene = scene;
            scene.roots.Add(root);
            Component sceneScript = root.AttachNew(sceneType, false);
            Fill(sceneScript, 0);

            // No OnEnable is sent, unlike a Unity scene load; IsAlive skips components that an
            // earlier Awake destroyed or removed.
            foreach (Component component in root.CollectComponents(true))
            {
                if (IsAlive(component))
                {
                    Lifecycle.Awake(component);
                }
            }
            foreach (Component component in root.CollectComponents(true))
            {
                if (IsAlive(component))
                {
                    Lifecycle.Start(component);
                }
            }
        }

        private static bool IsAlive(Component component)
        {
            GameObject go = component.gameObject;
            return go != null && !go.IsDestroyed && ContainsComponent(go, component);
        }

        private static bool ContainsComponent(GameObject go, Component component)
        {
            foreach (Component c in go.ComponentList)
            {
                if (c == component)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives each empty field that the editor would serialize, and whose type is a GameObject,
        /// Transform or component, a new child object named after the field.
        /// </summary>
        private static void Fill(Component owner, int depth)
        {
            foreach (FieldInfo field in SerializedFields(owner.GetType()))
            {
                if (field.GetValue(owner) != null)
                {
                    continue;
                }
                Type type = field.FieldType;
                if (type == typeof(GameObject))
                {
                    field.SetValue(owner, NewChild(owner, field.Name));
                }
                else if (type == typeof(Transform))
                {
                    field.SetValue(owner, NewChild(owner, field.Name).transform);
                }
                else if (IsCreatableComponent(type))
                {
                    GameObject child = NewChild(owner, field.Name);
                    Component component = child.AttachNew(type, false);
                    // A new Button also gets a child named "Text" with a Text component, which a
                    // child search on the button then finds.
                    if (component is Button)
                    {
                        NewChild(component, "Text").AttachNew(typeof(Text), false);
                    }
                    field.SetValue(owner, component);
                    // Only the game's own component types are filled in turn: Fill runs at depths
                    // 0 to 3, and components it creates at depth 3 keep their fields empty.
                    if (type.Assembly != engine && depth + 1 < MaxDepth)
                    {
                        Fill(component, depth + 1);
                    }
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)
                    && IsSceneObjectType(type.GetGenericArguments()[0]))
                {
                    // Lists and arrays of scene objects start empty rather than holding elements
                    // an editor would have assigned.
                    field.SetValue(owner, Activator.CreateInstance(type));
                }
                else if (type.IsArray && type.GetArrayRank() == 1 && IsSceneObjectType(type.GetElementType()))
                {
                    field.SetValue(owner, Array.CreateInstance(type.GetElementType(), 0));
                }
            }
        }

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != engine; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(DeclaredInstanceFields))
                {
                    bool shown = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                    if (shown && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        yield return field;
                    }
                }
            }
        }

        private static bool IsSceneObjectType(Type type)
        {
            return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
        }

        private static bool IsCreatableComponent(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && type != typeof(Transform)
                && !type.IsAbstract && !type.ContainsGenericParameters;
        }

        /// <summary>
        /// A new object under the owner, named after its field. A field named "…Prefab" refers to a
        /// prefab, which is an asset outside the scene: its object is left out of the scene's
        /// hierarchy, and only its copies join the scene.
        /// </summary>
        private static GameObject NewChild(Component owner, string childName)
        {
            var child = new GameObject(childName);
            if (!childName.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase))
            {
                child.transform.AttachTo(owner.transform);
            }
            return child;
        }

        private static Type SearchLoaded(string sceneName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly == engine || !UsesEngine(assembly))
                {
                    continue;
                }
                foreach (Type type in TypesOf(assembly))
                {
                    if (type != null && type.Name == sceneName && typeof(MonoBehaviour).IsAssignableFrom(type)
                        && !type.IsAbstract && !type.ContainsGenericParameters)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        private static bool UsesEngine(Assembly assembly)
        {
            string engineName = engine.GetName().Name;
            foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
            {
                if (reference.Name == engineName)
                {
                    return true;
                }
            }
            return false;
        }

        private static Type[] TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types;
            }
        }

        private static void LoadProgramAssemblies()
        {
            var loadedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                loadedNames.Add(assembly.GetName().Name);
            }
            string[] files;
            try
            {
                files = Directory.GetFiles(AppContext.BaseDirectory, "*.dll");
            }
            catch (Exception)
            {
                return;
            }
            foreach (string file in files)
            {
                try
                {
                    AssemblyName assemblyName = AssemblyName.GetAssemblyName(file);
                    if (!loadedNames.Contains(assemblyName.Name))
                    {
                        Assembly.LoadFrom(file);
                        loadedNames.Add(assemblyName.Name);
                    }
                }
                catch (Exception)
                {
                    // Not a loadable .NET assembly; skip it.
                }
            }
        }
    }
}
