using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// The game's level rules: reward levels, allies for hire, equipment slots, socket costs and
    /// projectile kinds.
    /// </summary>
    public static class LevelHelper
    {
        /// <summary>
        /// The reward level of the location for this hero: the location's RewardLevel, through
        /// the rule in GetRewardLevel.
        /// </summary>
        public static int GetRewardAreaLevel(Hero hero, string locationId)
        {
            return GetRewardLevel(hero, QuestsHelper.GetLocationById(locationId).RewardLevel);
        }

        /// <summary>
        /// The reward level of the mercenary job for this hero: the job's own RewardLevel, through
        /// the same rule as a location's.
        /// </summary>
        public static int GetMercenaryRewardAreaLevel(Hero hero, MercenaryQuestInfo quest)
        {
            return GetRewardLevel(hero, quest.RewardLevel);
        }

        /// <summary>
        /// The one reward rule: the area's reward level, lowered to the hero's own level when the
        /// hero is below it. The quest rewards pay a share of the XP span of this level (a primary
        /// quest a whole span), so a hero below the area earns about one of his own levels rather
        /// than several, and a hero above it earns no more than the area gives.
        /// </summary>
        private static int GetRewardLevel(Hero hero, int areaRewardLevel)
        {
            return Math.Min(hero.CharLevel, areaRewardLevel);
        }

        /// <summary>
        /// The projectile types that are arrows or bullets. No spell uses one: the spells' types
        /// (GameCardSpellHelper) are ProjectileSpell…, Area…, Cone… and Line…; these names follow
        /// the same "Projectile" + kind pattern.
        /// </summary>
        private static readonly string[] ArrowOrBulletTypes = { "ProjectileArrow", "ProjectileBullet" };

        /// <summary>
        /// True for the projectile types that are arrows or bullets.
        /// </summary>
        public static bool IsArrowOrBullet(string projectileType)
        {
            return Array.IndexOf(ArrowOrBulletTypes, projectileType) >= 0;
        }

        /// <summary>
        /// The hero's slot for the item.
        /// </summary>
        public static XQConsts.EquipSlots GetEquipmentSlot(GameCardEquipment equip)
        {
            switch (equip.EquipmentCategory)
            {
                // The default category is the starting weapon.
                case XQConsts.EquipCategories.A_Default:
                case XQConsts.EquipCategories.Weapon: return XQConsts.EquipSlots.Weapon;
                case XQConsts.EquipCategories.Armor: return XQConsts.EquipSlots.Armor;
                case XQConsts.EquipCategories.Helmet: return XQConsts.EquipSlots.Helmet;
                case XQConsts.EquipCategories.Shield: return XQConsts.EquipSlots.Shield;
                case XQConsts.EquipCategories.Boots: return XQConsts.EquipSlots.Boots;
                case XQConsts.EquipCategories.Gloves: return XQConsts.EquipSlots.Gloves;
                case XQConsts.EquipCategories.Ring: return XQConsts.EquipSlots.Ring;
                case XQConsts.EquipCategories.Amulet: return XQConsts.EquipSlots.Amulet;
            }
            throw new ArgumentOutOfRangeException(nameof(equip), equip.EquipmentCategory, "No slot for this category");
        }

        // Socket costs per level of the gem, so a level 3 gem costs three times a level 1 gem.
        // Enchanting takes gold only; extracting takes gold and arcanes.
        private const int EnchantGoldPerGemLevel = 250;
        private const int ExtractGoldPerGemLevel = 100;
        private const int ExtractArcanesPerGemLevel = 1;

        /// <summary>
        /// What socketing the gem costs.
        /// </summary>
        public static void GetEnchantSocketsCosts(EquipmentAffix affix, out int goldCost, out int arcaneCost)
        {
            goldCost = EnchantGoldPerGemLevel * affix.Level;
            arcaneCost = 0;
        }

        /// <summary>
        /// What taking the gem out of its socket costs.
        /// </summary>
        public static void GetExtractSocketsCosts(EquipmentAffix affix, out int goldCost, out int arcaneCost)
        {
            goldCost = ExtractGoldPerGemLevel * affix.Level;
            arcaneCost = ExtractArcanesPerGemLevel * affix.Level;
        }

        /// <summary>
        /// The allies for hire in the location's act, at the hero's level.
        /// </summary>
        public static List<Ally> GetAlliesForHire(string locationId, int heroLevel)
        {
            // Who can be hired in each act, and the price per hero level: gold grows with the
            // level, and the dearest ally of acts 2 and 3 also asks for arcane stones, one more
            // every 10 levels. Companions of the story's places (the Baron's people in act 2);
            // the tutorial and the acts not in the game have none.
            var table = new[]
            {
                new { Act = 1, Type = XQConsts.AllyTypes.default_knight, GoldPerLevel = 250, Arcanes = 0 },
                new { Act = 1, Type = XQConsts.AllyTypes.barbarian1, GoldPerLevel = 300, Arcanes = 0 },
                new { Act = 1, Type = XQConsts.AllyTypes.thief1, GoldPerLevel = 350, Arcanes = 0 },
                new { Act = 2, Type = XQConsts.AllyTypes.baron_soldier, GoldPerLevel = 400, Arcanes = 0 },
                new { Act = 2, Type = XQConsts.AllyTypes.wizard1, GoldPerLevel = 450, Arcanes = 0 },
                new { Act = 2, Type = XQConsts.AllyTypes.paladin1, GoldPerLevel = 500, Arcanes = 0 },
                new { Act = 2, Type = XQConsts.AllyTypes.baron_daughter, GoldPerLevel = 500, Arcanes = 2 },
                new { Act = 3, Type = XQConsts.AllyTypes.templar1, GoldPerLevel = 600, Arcanes = 0 },
                new { Act = 3, Type = XQConsts.AllyTypes.shaman1, GoldPerLevel = 650, Arcanes = 0 },
                new { Act = 3, Type = XQConsts.AllyTypes.dwarf1, GoldPerLevel = 700, Arcanes = 3 },
            };

            int actNumber = QuestsHelper.GetLocationById(locationId).ActNumber;
            var allies = new List<Ally>();
            foreach (var row in table)
            {
                if (row.Act != actNumber)
                    continue;
                allies.Add(new Ally
                {
                    Name = Stats.EnemyStatsHelper.GetAllyDescs(row.Type)[0],
                    AllyType = row.Type,
                    CharLevel = heroLevel,
                    HireGoldCost = row.GoldPerLevel * heroLevel,
                    HireArcanesCost = row.Arcanes > 0 ? row.Arcanes + heroLevel / 10 : 0,
                });
            }
            return allies;
        }
    }
}
