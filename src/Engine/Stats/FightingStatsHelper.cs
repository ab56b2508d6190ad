/*
 * Sets starting fight stats on a hero or enemy controller from hard-coded tables keyed by a quest
 * id string. Each static method switches on the id and writes HP, three damage tiers and move
 * speed straight onto the controller, and the enemy version also writes three block percentages.
 * An id with no case leaves the controller untouched, so the values it already held stay in force.
 * Both tables use the same five ids, and for each id the hero's and enemy's HPMax match while the
 * enemy's damage climbs faster.
 */
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Controllers.Enemies;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    /// <summary>
    /// Holds no state of its own; both methods act only on the controller passed in.
    /// </summary>
    public class FightingStatsHelper
    {
        /// <summary>
        /// Empty constructor; an instance carries nothing because all behavior is in the static
        /// methods.
        /// </summary>
        public FightingStatsHelper()
        {
        }

        /// <summary>
        /// Applies the hero's stats for a quest. Ids must match exactly and case-sensitively, e.g.
        /// "q1_06f" hits no case. Each matching case writes to the controller without a null check,
        /// and an unmatched id leaves the controller untouched.
        /// </summary>
        public static void InitHero(string questId, FightingHeroController controller)
        {
            switch (questId)
            {
                // Base tier: 100 HP and damage 4/8/12 for low, medium and high. Each later id adds
                // 10 HP, reaching 140 at Q3_04F, while damage rises by one at Q2_05F and then
                // holds.
                case "Q1_06F":
                    {
                        controller.HPMax = 100;
                        controller.DamageLow = 4;
                        controller.DamageMed = 8;
                        controller.DamageHigh = 12;
                        // Move speed is 3 in every hero case, so only HP and damage change between
                        // quests.
                        controller.MoveSpeed = 3;
                        break;
                    }
                case "Q2_04F":
                    {
                        controller.HPMax = 110;
                        controller.DamageLow = 4;
                        controller.DamageMed = 8;
                        controller.DamageHigh = 12;
                        controller.MoveSpeed = 3;
                        break;
                    }
                case "Q2_05F":
                    {
                        controller.HPMax = 120;
                        controller.DamageLow = 5;
                        controller.DamageMed = 9;
                        controller.DamageHigh = 13;
                        controller.MoveSpeed = 3;
                        break;
                    }
                case "Q2_06F":
                    {
                        controller.HPMax = 130;
                        controller.DamageLow = 5;
                        controller.DamageMed = 9;
                        controller.DamageHigh = 13;
                        controller.MoveSpeed = 3;
                        break;
                    }
                case "Q3_04F":
                    {
                        controller.HPMax = 140;
                        controller.DamageLow = 5;
                        controller.DamageMed = 9;
                        controller.DamageHigh = 13;
                        controller.MoveSpeed = 3;
                        break;
                    }

            }
        }

        /// <summary>
        /// Enemy counterpart of InitHero with the same ids and the same untouched-on-miss behavior,
        /// plus per-tier block percentages. These run from 40 to 75 across the cases here.
        /// </summary>
        public static void InitEnemy(string questId, FightingEnemyController controller)
        {
            switch (questId)
            {
                // At this first id, the enemy's HP and damage equal the hero's exactly. At later
                // ids the enemy's damage pulls ahead, e.g. at Q3_04F the enemy deals 8/12/18
                // against the hero's 5/9/13.
                case "Q1_06F":
                    {
                        controller.HPMax = 100;
                        controller.DamageLow = 4;
                        controller.DamageHigh = 12;
                        controller.DamageMed = 8;
                        controller.MoveSpeed = 3;
                        // The low-tier block value goes up by 5 with each later id, from 40 here
                        // to 60 at Q3_04F.
                        controller.BlockLowPct = 40;
                        controller.BlockMedPct = 50;
                        controller.BlockHighPct = 60;
                        break;
                    }
                case "Q2_04F":
                    {
                        controller.HPMax = 110;
                        controller.DamageLow = 5;
                        controller.DamageHigh = 13;
                        controller.DamageMed = 9;
                        controller.MoveSpeed = 3;
                        controller.BlockLowPct = 45;
                        controller.BlockMedPct = 55;
                        controller.BlockHighPct = 65;
                        break;
                    }
                case "Q2_05F":
                    {
                        controller.HPMax = 120;
                        controller.DamageLow = 6;
                        controller.DamageHigh = 14;
                        controller.DamageMed = 10;
                        controller.MoveSpeed = 3;
                        controller.BlockLowPct = 50;
                        controller.BlockMedPct = 60;
                        controller.BlockHighPct = 60;
                        break;
                    }
                case "Q2_06F":
                    {
                        controller.HPMax = 130;
                        controller.DamageLow = 7;
                        controller.DamageHigh = 15;
                        controller.DamageMed = 11;
                        controller.MoveSpeed = 3;
                        controller.BlockLowPct = 55;
                        controller.BlockMedPct = 65;
                        controller.BlockHighPct = 70;
                        break;
                    }
                // Strongest entry: its HP of 140 matches the hero's, but its damage spans 8 to 18
                // and its block values run 60/70/75.
                case "Q3_04F":
                    {
                        controller.HPMax = 140;
                        controller.DamageLow = 8;
                        controller.DamageHigh = 18;
                        controller.DamageMed = 12;
                        controller.MoveSpeed = 3;
                        controller.BlockLowPct = 60;
                        controller.BlockMedPct = 70;
                        controller.BlockHighPct = 75;
                        break;
                    }

            }
        }
    }
}
