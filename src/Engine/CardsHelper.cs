using System.Collections.Generic;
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
        // Rarity colours, from grey-white for common up to gold for unique.
        private static readonly Dictionary<XQConsts.EquipRarities, Color> RarityColors = new Dictionary<XQConsts.EquipRarities, Color>
        {
            { XQConsts.EquipRarities.A_Common, new Color(0.85f, 0.85f, 0.85f) },
            { XQConsts.EquipRarities.B_Uncommon, new Color(0.3f, 0.85f, 0.3f) },
            { XQConsts.EquipRarities.C_Rare, new Color(0.3f, 0.55f, 1f) },
            { XQConsts.EquipRarities.D_Heroic, new Color(0.7f, 0.35f, 0.95f) },
            { XQConsts.EquipRarities.E_Legendary, new Color(1f, 0.55f, 0.1f) },
            { XQConsts.EquipRarities.F_Unique, new Color(0.99f, 0.8f, 0.25f) },
        };

        // Rich-text colours of a requirement the hero meets or does not meet.
        private const string MetColor = "#e8e3cf";
        private const string NotMetColor = "#ff4a3d";

        public static Color GetColorByRarity(XQConsts.EquipRarities rarity)
        {
            return RarityColors[rarity];
        }

        /// <summary>
        /// The rarity's name is its constant's name after the letter: C_Rare reads "Rare".
        /// </summary>
        public static string GetRarityName(XQConsts.EquipRarities rarity)
        {
            string name = rarity.ToString();
            return name.Substring(name.IndexOf('_') + 1);
        }

        /// <summary>
        /// A weapon is named by its kind ("Two-handed Axe" for AxeTH), anything else by its
        /// category; the default category is the starting weapon, so it reads "Weapon".
        /// </summary>
        public static string GetEquipmentCategoryName(GameCardEquipment equip)
        {
            if (equip.EquipmentSubCategory != XQConsts.EquipSubCategories.None)
            {
                string kind = equip.EquipmentSubCategory.ToString();
                if (kind.EndsWith("TH"))
                    return "Two-handed " + kind.Substring(0, kind.Length - 2);
                return kind;
            }
            if (equip.EquipmentCategory == XQConsts.EquipCategories.A_Default)
                return XQConsts.EquipCategories.Weapon.ToString();
            return equip.EquipmentCategory.ToString();
        }

        /// <summary>
        /// "Damage: 3 - 7" for an item that deals damage, else "Armor: 12" for one with an armor
        /// class, else empty.
        /// </summary>
        public static string GetEquipPrimaryAttributeDesc(GameCardEquipment equip)
        {
            if (equip.Effects.DamageMax > 0)
                return "Damage: " + equip.Effects.DamageMin + " - " + equip.Effects.DamageMax;
            if (equip.Effects.ArmorClass > 0)
                return "Armor: " + equip.Effects.ArmorClass;
            return string.Empty;
        }

        /// <summary>
        /// One line per bonus of the item, then one per socketed gem; values are masked while the
        /// item is unidentified.
        /// </summary>
        public static string GetEquipAffixesDesc(GameCardEquipment equip)
        {
            var lines = new List<string>();
            foreach (EquipmentAffix affix in equip.Affixes)
                lines.Add(affix.GetDescription(equip.IsUnidentified));
            foreach (EquipmentAffix gem in equip.Suffixes)
                lines.Add(gem.GetDescription(equip.IsUnidentified));
            return string.Join("\n", lines);
        }

        /// <summary>
        /// "label value" coloured by whether the hero meets it.
        /// </summary>
        public static string GetStatsText(string label, string value, bool isMet)
        {
            return "<color=" + (isMet ? MetColor : NotMetColor) + ">" + label + " " + value + "</color>";
        }

        /// <summary>
        /// The attributes the item asks for (those above zero), each marked against the hero's own
        /// attributes, the rule of IsEquipmentEquippable, joined with ", "; empty when it asks for
        /// none.
        /// </summary>
        public static string GetStatsString(Hero hero, StdStats requiredStats)
        {
            StdStats current = hero.GetOwnStats();
            var parts = new List<string>();
            if (requiredStats.Str > 0)
                parts.Add(GetStatsText("Strength", "" + requiredStats.Str, current.Str >= requiredStats.Str));
            if (requiredStats.Dex > 0)
                parts.Add(GetStatsText("Dexterity", "" + requiredStats.Dex, current.Dex >= requiredStats.Dex));
            if (requiredStats.Int > 0)
                parts.Add(GetStatsText("Intelligence", "" + requiredStats.Int, current.Int >= requiredStats.Int));
            if (requiredStats.Con > 0)
                parts.Add(GetStatsText("Constitution", "" + requiredStats.Con, current.Con >= requiredStats.Con));
            return string.Join(", ", parts);
        }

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
