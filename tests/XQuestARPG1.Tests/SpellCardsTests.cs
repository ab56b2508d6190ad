/*
 * Checks spell cards built from their type: starting values and texts, the spells of each skill
 * tree, the bounce rule that weakens a spell for each target it has already hit, and which
 * projectiles count as area or arrow. PlayerTrees lists the five player categories, so text checks
 * cover every player spell and skip enemy spells. The bounce cases work the rule through numbers,
 * including its floor and cap.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Zenvodor.XQuestARPG1.Domain.Cards;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class SpellCardsTests
    {
        /// <summary>
        /// The enemy category is left out, since it has no tree of player spells.
        /// </summary>
        private static readonly XQConsts.SpellCategories[] PlayerTrees =
        {
            XQConsts.SpellCategories.wrath, XQConsts.SpellCategories.elemental, XQConsts.SpellCategories.holy,
            XQConsts.SpellCategories.ranger, XQConsts.SpellCategories.masteries,
        };

        [Fact]
        public void NewCardIsAReadyLevelOneCard()
        {
            // A card built only from its type is filled in at level 1, with its texts already
            // written.
            var spell = new GameCardSpell(XQConsts.SpellCardTypes.ChargedHit);

            Assert.Equal(1, spell.SpellLevel);
            Assert.Equal(XQConsts.SpellCategories.wrath, spell.SpellCategory);
            Assert.Equal(1, spell.MinHeroLevel);
            Assert.Equal(60, spell.MagicCost);
            Assert.Equal(2, spell.Effects.Count);
            Assert.Equal("Charged Hit", spell.Name);
            Assert.Equal("Cast a powerful strike that deals 50 damage to all the enemies in a straight line.", spell.Description);
            // This text describes the next level up, not the current effect.
            Assert.Equal("Damage +20", spell.NextLevelDescription);
        }

        [Theory]
        [InlineData(XQConsts.SpellCategories.wrath, 6)]
        [InlineData(XQConsts.SpellCategories.elemental, 9)]
        [InlineData(XQConsts.SpellCategories.holy, 6)]
        [InlineData(XQConsts.SpellCategories.ranger, 6)]
        [InlineData(XQConsts.SpellCategories.masteries, 5)]
        [InlineData(XQConsts.SpellCategories.enemy, 0)]
        public void SpellsByCategoryGiveTheTreesCards(XQConsts.SpellCategories category, int count)
        {
            var spells = GameCardSpellHelper.GetSpellsByCategory(category);

            Assert.Equal(count, spells.Count);
            Assert.All(spells, s => Assert.Equal(category, s.SpellCategory));
            // No two spells in a tree share a type or a tree position.
            Assert.Equal(count, spells.Select(s => s.SpellType).Distinct().Count());
            Assert.Equal(count, spells.Select(s => (s.TreeCol, s.TreeRow)).Distinct().Count());
        }

        [Fact]
        public void EveryPlayerSpellHasItsTextsWithTokensExpanded()
        {
            foreach (var spell in PlayerTrees.SelectMany(GameCardSpellHelper.GetSpellsByCategory))
            {
                foreach (var text in new[] { spell.Name, spell.Description, spell.NextLevelDescription })
                {
                    Assert.False(string.IsNullOrEmpty(text), spell.SpellType.ToString());
                    // Left-over braces would mean an unfilled placeholder in the shown text.
                    Assert.DoesNotContain("{", text);
                    Assert.DoesNotContain("}", text);
                }
            }
        }

        [Theory]
        [InlineData(30f, 0, 30f)]    // the first target takes the full value
        [InlineData(30f, 2, 21f)]    // 15 % per earlier hit: 30 - 9
        [InlineData(5f, 1, 4f)]      // a cut below 1 still takes 1
        [InlineData(1f, 3, 1f)]      // never below 1
        [InlineData(100f, 10, 5f)]   // the cut stops at 95 %
        [InlineData(-10f, 2, -10f)]  // only positive values are lowered
        public void BounceLowersTheValuePerEarlierHit(float value, int hits, float expected)
        {
            var effect = new GameCardSpellEffect { Value = value };
            for (int i = 0; i < hits; i++)
            {
                // Each new GameObject counts as one earlier hit.
                effect.AddHitTarget(new GameObject());
            }

            GameCardSpellHelper.ApplyBounceEffect(effect);

            Assert.Equal(expected, effect.Value);
        }

        [Fact]
        public void ATargetHitAgainCountsOnce()
        {
            var effect = new GameCardSpellEffect { Value = 30f };
            var target = new GameObject();
            effect.AddHitTarget(target);
            // Hitting the same object twice counts as a single earlier hit, so 30 is cut only as
            // for one hit.
            effect.AddHitTarget(target);

            GameCardSpellHelper.ApplyBounceEffect(effect);

            Assert.Equal(26f, effect.Value);
        }

        [Theory]
        [InlineData(XQConsts.SpellCardTypes.ChargedHit, true)]        // Line
        [InlineData(XQConsts.SpellCardTypes.EnemyStdBreathAoE, true)] // Cone
        [InlineData(XQConsts.SpellCardTypes.Blizzard, true)]          // Area
        [InlineData(XQConsts.SpellCardTypes.Fireball, false)]
        public void ProjectileIsAreaForAreaConeAndLine(XQConsts.SpellCardTypes type, bool isArea)
        {
            // Line, cone and area spells count as area projectiles, while Fireball does not.
            Assert.Equal(isArea, new GameCardSpell(type).ProjectileStats.IsArea);
        }

        [Fact]
        public void OnlyArrowAndBulletProjectilesAreArrows()
        {
            foreach (XQConsts.SpellCardTypes type in Enum.GetValues(typeof(XQConsts.SpellCardTypes)))
            {
                // No spell type's own projectile is an arrow.
                Assert.False(new GameCardSpell(type).ProjectileStats.IsArrow, type.ToString());
            }
            // The flag depends only on the projectile type name: both arrow and bullet projectiles
            // count.
            Assert.True(new ProjectileStats { ProjectileType = "ProjectileArrow" }.IsArrow);
            Assert.True(new ProjectileStats { ProjectileType = "ProjectileBullet" }.IsArrow);
        }
    }
}
