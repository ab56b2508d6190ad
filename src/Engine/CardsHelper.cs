using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// The texts and colours that describe an item.
    /// </summary>
    public static class CardsHelper
    {
        private const string PanelsIssue = "Equipment and gem panels work: item details, item lists, gem lists and gem details";

        public static Color GetColorByRarity(XQConsts.EquipRarities rarity) { throw new NotImplementedException(PanelsIssue); }

        public static string GetRarityName(XQConsts.EquipRarities rarity) { throw new NotImplementedException(PanelsIssue); }

        public static string GetEquipmentCategoryName(GameCardEquipment equip) { throw new NotImplementedException(PanelsIssue); }

        public static string GetEquipPrimaryAttributeDesc(GameCardEquipment equip) { throw new NotImplementedException(PanelsIssue); }

        public static string GetEquipAffixesDesc(GameCardEquipment equip) { throw new NotImplementedException(PanelsIssue); }

        public static string GetStatsText(string label, string value, bool isMet) { throw new NotImplementedException(PanelsIssue); }

        public static string GetStatsString(Hero hero, StdStats requiredStats) { throw new NotImplementedException(PanelsIssue); }

        public static bool IsEquipmentEquippable(GameCardEquipment equip, Hero hero) { throw new NotImplementedException(PanelsIssue); }
    }
}
