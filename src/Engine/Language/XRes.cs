using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Engine.Language
{
    /// <summary>
    /// The game's interface texts, from the string table Resources/Texts/XRes.
    /// </summary>
    public static class XRes
    {
        private static Dictionary<string, string> strings;

        public static string GetString(string key)
        {
            return StringTable.GetString(ref strings, "Texts/XRes", key);
        }
    }

    /// <summary>
    /// The texts of the cards (items, gems and spells), from Resources/Texts/XCardsRes.
    /// </summary>
    public static class XCardsRes
    {
        private static Dictionary<string, string> strings;

        public static string GetString(string key)
        {
            return StringTable.GetString(ref strings, "Texts/XCardsRes", key);
        }
    }

    internal static class StringTable
    {
        /// <summary>
        /// The key's text from the table, loaded on first use. A missing key is logged and shown
        /// as "* key *", so the gap is visible on screen.
        /// </summary>
        internal static string GetString(ref Dictionary<string, string> strings, string path, string key)
        {
            if (strings == null)
            {
                TextAsset table = Resources.Load<TextAsset>(path);
                strings = table != null ? JsonConvert.DeserializeObject<Dictionary<string, string>>(table.text) : new Dictionary<string, string>();
            }
            string text;
            if (strings.TryGetValue(key, out text))
                return text;
            Debug.LogError("ATTENTION STRING NOT FOUND:" + key);
            return "* " + key + " *";
        }
    }
}
