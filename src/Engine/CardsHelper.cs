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

        /// <summary>
        /// True when the hero's level reaches the item's MinHeroLevel and each of the hero's own
        /// attributes (base points + points spent) reaches the item's RequiredStats. Attribute
        /// bonuses of items do not count: neither the item's own bonus toward its own requirement
        /// nor those of other equipped items. Hero.CheckHeroesEquipment uses this same rule.
        /// </summary>
        public static bool IsEquipmentEquippable(GameCardEquipment equip, Hero hero)
        {
            StdStats own = hero.GetOwnStats();
            StdStats required = equip.RequiredStats;
            return hero.CharLevel >= equip.MinHeroLevel
                && own.Str >= required.Str && own.Dex >= required.Dex
                && own.Int >= required.Int && own.Con >= required.Con;
        }
    }
}
