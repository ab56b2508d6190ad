/*
 * Checks item affix descriptions and their JSON form, enemy and ally display names, and the fixed
 * fighter stats FightingStatsHelper gives each duel quest. Unlike the panel tests it never touches
 * XQContext.Slot, so it carries no "GameState" collection. Fighter controllers are added to bare
 * GameObjects and filled by InitHero and InitEnemy from a quest id.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class ItemsAndEnemiesTests
    {
        /// <summary>
        /// These are the duel quests whose fighters the equal-health and rising-damage test checks.
        /// </summary>
        private static readonly string[] DuelIds = { "Q1_06F", "Q2_04F", "Q2_05F", "Q2_06F", "Q3_04F" };

        /// <summary>
        /// Value 12 with EffectLength 3 gives "+12 Cold Damage (3 secs)", and unidentified replaces
        /// both the number and the duration with "???". The cooldown reduction is written with a
        /// minus sign, Indestructible has no number, and the undefined type value 99 yields an
        /// empty string.
        /// </summary>
        [Theory]
        [InlineData(XQConsts.EquipmentAffixesTypes.dmg_pct, false, "+12% Damage")]
        [InlineData(XQConsts.EquipmentAffixesTypes.dmg_pct, true, "+???% Damage")]
        [InlineData(XQConsts.EquipmentAffixesTypes.icedmgV_pct, false, "+12 Cold Damage (3 secs)")]
        [InlineData(XQConsts.EquipmentAffixesTypes.stun_pct, true, "+???% Stun (??? secs)")]
        [InlineData(XQConsts.EquipmentAffixesTypes.redmagic_cooldown_pct, false, "-12% Spell cooldown")]
        [InlineData(XQConsts.EquipmentAffixesTypes.indistruct, false, "Indestructible")]
        [InlineData((XQConsts.EquipmentAffixesTypes)99, false, "")]
        public void AffixDescriptionShowsItsBonus(XQConsts.EquipmentAffixesTypes type, bool unidentified, string expected)
        {
            var affix = new EquipmentAffix { Type = type, Value = 12, EffectLength = 3f };

            Assert.Equal(expected, affix.GetDescription(unidentified));
        }

        [Fact]
        public void EveryAffixTypeHasADescription()
        {
            // Each defined enum value must have text, unlike the undefined 99 above.
            foreach (XQConsts.EquipmentAffixesTypes type in Enum.GetValues(typeof(XQConsts.EquipmentAffixesTypes)))
            {
                Assert.NotEqual(string.Empty, new EquipmentAffix { Type = type }.GetDescription(false));
            }
        }

        [Fact]
        public void AffixJsonUsesShortKeysAndTheTypeName()
        {
            var affix = new EquipmentAffix { AffixId = "a1", Type = XQConsts.EquipmentAffixesTypes.stun_pct, Level = 2, Value = 12, EffectLength = 1.5f };

            // The property names are shortened to afi, at, lv, v and lt, and the type is written
            // as its name, not its number.
            Assert.Equal("{\"afi\":\"a1\",\"at\":\"stun_pct\",\"lv\":2,\"v\":12,\"lt\":1.5}", JsonConvert.SerializeObject(affix));

            var read = JsonConvert.DeserializeObject<EquipmentAffix>("{\"afi\":\"b2\",\"at\":\"gold_pct\",\"lv\":4,\"v\":7,\"lt\":2.5}");
            // Init runs after deserializing, and the values read must survive it.
            read.Init();
            Assert.Equal("b2", read.AffixId);
            Assert.Equal(XQConsts.EquipmentAffixesTypes.gold_pct, read.Type);
            Assert.Equal(4, read.Level);
            Assert.Equal(7, read.Value);
            Assert.Equal(2.5f, read.EffectLength);
        }

        [Theory]
        [InlineData("null")]
        [InlineData("\"\"")]
        public void InitRestoresAMissingId(string storedId)
        {
            // The two cases cover an explicit null id and an empty string.
            var read = JsonConvert.DeserializeObject<EquipmentAffix>("{\"afi\":" + storedId + ",\"at\":\"lifeV\"}");

            read.Init();

            // Init replaces the missing id with one in Guid format.
            Assert.True(Guid.TryParse(read.AffixId, out _));
        }

        /// <summary>
        /// Goblins and orcs add the variant as a suffix or prefix ("Goblin Archer", "Fat Orc"), and
        /// a troll with the undefined variant 9 falls back to "Warrior". Spiders ignore the
        /// variant, the two insect variants give different names, the boss has a fixed name, and
        /// the undefined type value 99 prints as its number.
        /// </summary>
        [Theory]
        [InlineData(XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.archer, "Goblin Archer")]
        [InlineData(XQConsts.EnemiesTypes.orc, XQConsts.EnemiesVariants.wizard, "Orc Wizard")]
        [InlineData(XQConsts.EnemiesTypes.orc, XQConsts.EnemiesVariants.fat, "Fat Orc")]
        [InlineData(XQConsts.EnemiesTypes.skeleton, XQConsts.EnemiesVariants.strong, "Strong Skeleton")]
        [InlineData(XQConsts.EnemiesTypes.troll, (XQConsts.EnemiesVariants)9, "Troll Warrior")]
        [InlineData(XQConsts.EnemiesTypes.spider, XQConsts.EnemiesVariants.archer, "Spider")]
        [InlineData(XQConsts.EnemiesTypes.insect, XQConsts.EnemiesVariants.wizard, "Squish")]
        [InlineData(XQConsts.EnemiesTypes.insect, XQConsts.EnemiesVariants.archer, "Tremor")]
        [InlineData(XQConsts.EnemiesTypes.boss_twinsdemon, XQConsts.EnemiesVariants.wizard, "Zolvach")]
        [InlineData((XQConsts.EnemiesTypes)99, XQConsts.EnemiesVariants.archer, "99")]
        public void EnemyNameShowsTheVariantOnlyForFamilies(XQConsts.EnemiesTypes type, XQConsts.EnemiesVariants variant, string expected)
        {
            Assert.Equal(expected, EnemyStatsHelper.GetEnemyName(type, variant));
        }

        [Theory]
        [InlineData(XQConsts.AllyTypes.wizard1, "Rowan")]
        [InlineData(XQConsts.AllyTypes.evo_fire_demon, "evo_fire_demon")]
        public void AllyDescsGiveTheNameOrTheTypeName(XQConsts.AllyTypes type, string expected)
        {
            string[] descs = EnemyStatsHelper.GetAllyDescs(type);

            // Both cases return two entries: the name (the type's enum name when there is none)
            // and an empty string.
            Assert.Equal(new[] { expected, string.Empty }, descs);
        }

        [Fact]
        public void KnownDuelSetsBothFighters()
        {
            var hero = new GameObject().AddComponent<FightingHeroController>();
            var enemy = new GameObject().AddComponent<FightingEnemyController>();

            // For Q3_04F the hero gets 140 HP with damage tiers 5, 9 and 13, and the enemy gets
            // 140 HP with 8, 12 and 18 and block chances 60, 70 and 75 per tier; both move at
            // speed 3.
            FightingStatsHelper.InitHero("Q3_04F", hero);
            FightingStatsHelper.InitEnemy("Q3_04F", enemy);

            Assert.Equal(new[] { 140, 5, 9, 13 }, new[] { hero.HPMax, hero.DamageLow, hero.DamageMed, hero.DamageHigh });
            Assert.Equal(3f, hero.MoveSpeed);
            Assert.Equal(new[] { 140, 8, 12, 18, 60, 70, 75 },
                new[] { enemy.HPMax, enemy.DamageLow, enemy.DamageMed, enemy.DamageHigh, enemy.BlockLowPct, enemy.BlockMedPct, enemy.BlockHighPct });
            Assert.Equal(3f, enemy.MoveSpeed);
        }

        [Fact]
        public void EveryDuelGivesBothFightersEqualHealthAndRisingDamage()
        {
            foreach (string questId in DuelIds)
            {
                var hero = new GameObject().AddComponent<FightingHeroController>();
                var enemy = new GameObject().AddComponent<FightingEnemyController>();

                FightingStatsHelper.InitHero(questId, hero);
                FightingStatsHelper.InitEnemy(questId, enemy);

                // The quest id is passed as the message, so a failure names the duel.
                Assert.True(hero.HPMax > 0 && hero.HPMax == enemy.HPMax, questId);
                Assert.True(hero.DamageLow < hero.DamageMed && hero.DamageMed < hero.DamageHigh, questId);
                Assert.True(enemy.DamageLow < enemy.DamageMed && enemy.DamageMed < enemy.DamageHigh, questId);
            }
        }

        [Theory]
        [InlineData("Q9_99F")]
        [InlineData(null)]
        public void UnknownDuelLeavesTheFightersUnchanged(string questId)
        {
            var hero = new GameObject().AddComponent<FightingHeroController>();
            var enemy = new GameObject().AddComponent<FightingEnemyController>();
            // The presets of 7 show that an unknown or null quest id writes nothing.
            hero.HPMax = 7;
            enemy.HPMax = 7;
            enemy.BlockLowPct = 7;

            FightingStatsHelper.InitHero(questId, hero);
            FightingStatsHelper.InitEnemy(questId, enemy);

            Assert.Equal(7, hero.HPMax);
            Assert.Equal(new[] { 7, 7 }, new[] { enemy.HPMax, enemy.BlockLowPct });
        }
    }
}
