using System;

namespace Zenvodor.XQuestARPG1.Engine.Language
{
    /// <summary>
    /// The game's interface texts.
    /// </summary>
    public static class XRes
    {
        public static string GetString(string key)
        {
            throw new NotImplementedException("Equipment and gem panels work: item details, item lists, gem lists and gem details");
        }
    }

    /// <summary>
    /// The texts of the cards: items, gems and spells.
    /// </summary>
    public static class XCardsRes
    {
        public static string GetString(string key)
        {
            throw new NotImplementedException("Equipment and gem panels work: item details, item lists, gem lists and gem details");
        }
    }
}
