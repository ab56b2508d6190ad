// Stand-in for the Unity engine: loads assets from the "Resources" folder next to the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Files are looked up in one Resources folder beside the program, and a sprite or audio clip
    /// is an empty object made from the file's presence alone, with no image or sound read.
    /// </summary>
    public static class Resources
    {
        private static readonly string[] SpriteExtensions = { ".png" };
        /// <summary>
        /// Only .txt and .json become a TextAsset, fewer extensions than Unity accepts.
        /// </summary>
        private static readonly string[] TextExtensions = { ".txt", ".json" };
        private static readonly string[] AudioExtensions = { ".wav", ".ogg", ".mp3" };

        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>
        /// Loads the asset at a '/'-separated path without extension, relative to the Resources
        /// folder; null when there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string relative = path.Replace('\\', '/').Trim('/');

            if (typeof(T).IsAssignableFrom(typeof(Sprite)))
            {
                Object sprite = LoadKind(relative, "sprite", SpriteExtensions, file => new Sprite());
                if (sprite != null)
                {
                    return (T)sprite;
                }
            }
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                Object text = LoadKind(relative, "text", TextExtensions,
                    file => new TextAsset { content = File.ReadAllText(file) });
                if (text != null)
                {
                    return (T)text;
                }
            }
            if (typeof(T).IsAssignableFrom(typeof(AudioClip)))
            {
                Object clip = LoadKind(relative, "audio", AudioExtensions, file => new AudioClip());
                if (clip != null)
                {
                    return (T)clip;
                }
            }
            return null;
        }

        /// <summary>
        /// The whole cache is cleared, whether its assets are in use or not, so a later Load gives
        /// a new object; Unity's version unloads only unused assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
            cache.Clear();
        }

        private static Object LoadKind(string relative, string kind, string[] extensions, Func<string, Object> create)
        {
            string key = kind + ":" + relative;
            Object asset;
            if (cache.TryGetValue(key, out asset))
            {
                return asset;
            }
            foreach (string extension in extensions)
            {
                string file = FindFile(relative + extension);
                if (file != null)
                {
                    asset = create(file);
                    asset.name = Path.GetFileNameWithoutExtension(file);
                    cache[key] = asset;
                    return asset;
                }
            }
            return null;
        }

        // Resolves each part of the path, falling back to a case-insensitive match, since asset
        // paths are written without regard to case while the disk may care.
        private static string FindFile(string relative)
        {
            string current = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] parts = relative.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                bool last = i == parts.Length - 1;
                string next = Path.Combine(current, parts[i]);
                if (last ? File.Exists(next) : Directory.Exists(next))
                {
                    current = next;
                    continue;
                }
                if (!Directory.Exists(current))
                {
                    return null;
                }
                string match = null;
                IEnumerable<string> entries = last ? Directory.EnumerateFiles(current) : Directory.EnumerateDirectories(current);
                foreach (string entry in entries)
                {
                    if (string.Equals(Path.GetFileName(entry), parts[i], StringComparison.OrdinalIgnoreCase))
                    {
                        match = entry;
                        break;
                    }
                }
                if (match == null)
                {
                    return null;
                }
                current = match;
            }
            return current;
        }
    }
}
