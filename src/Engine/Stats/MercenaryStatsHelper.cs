using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    public static class MercenaryStatsHelper
    {
        /// <summary>
        /// The mercenary jobs of each act: act, quest id, MinQuestSeq, DependOnQuestId, RewardLevel.
        /// Derived from each job's case in QuestsHelper.GetQuestInfo (its location and title) and
        /// from the primary quests of its act:
        /// - MinQuestSeq: the QuestSequence of the primary quest that first takes the hero to the
        ///   job's location, 0 when that is the act's first primary quest (current from the start);
        ///   a job set in a primary quest's own location (A1O2P1, where "The Necro Bomb" ends)
        ///   opens once that quest is done, from the next one ("The Source", 7) on.
        /// - DependOnQuestId: "Title #n" depends on "Title #n-1"; other jobs depend on nothing.
        /// - RewardLevel: the RewardLevel (GetLocations) of the location of the primary quest the
        ///   job opens with, the level the story is played at then: A1O1P1 5, A1O2P1 8, A1O3P1 12,
        ///   A2O2P1 24, A3O1P1 31, A3O2P1 35.
        /// </summary>
        private static readonly (int Act, string QuestId, int MinQuestSeq, string DependOnQuestId, int RewardLevel)[] Jobs =
        {
            (1, "Q1_09M", 0, "", 5),        // Lost Treasures #1, A1O1: with "The Baron's offer"
            (1, "Q1_10M", 0, "", 5),        // Hidden Knights #1, A1O1
            (1, "Q1_11M", 0, "Q1_10M", 5),  // Hidden Knights #2, A1O1
            (1, "Q1_12M", 5, "Q1_09M", 8),  // Lost Treasures #2, A1O2: with "The Necro Bomb"
            (1, "Q1_13M", 5, "Q1_11M", 8),  // Hidden Knights #3, A1O2
            (1, "Q1_14M", 7, "Q1_13M", 12), // Hidden Knights #4, A1O2P1: after "The Necro Bomb"
            (2, "Q2_10M", 18, "", 24),      // Missing Books #1, A2O2: with "The Church"
            (2, "Q2_11M", 18, "", 24),      // The Fallen, A2O2
            (2, "Q2_12M", 18, "", 24),      // Evil Prayers, A2O2
            (3, "Q3_10M", 0, "", 31),       // Missing Horns, A3O1: with "The Lost Researcher"
            (3, "Q3_11M", 0, "", 31),       // Legendary Golems #1, A3O1
            (3, "Q3_12M", 0, "Q3_11M", 31), // Legendary Golems #2, A3O1
            (3, "Q3_13M", 30, "", 35),      // The Lost Maps, A3O2: with "The Way Stone"
            (3, "Q3_14M", 30, "Q3_12M", 35), // Legendary Golems #3, A3O2
            (3, "Q3_15M", 30, "Q3_14M", 35), // Legendary Golems #4, A3O2
        };

        /// <summary>
        /// The act's mercenary jobs, new objects on each call.
        /// </summary>
        public static List<MercenaryQuestInfo> GetMercenaryQuestsInfo(int actNumber)
        {
            var list = new List<MercenaryQuestInfo>();
            foreach (var job in Jobs)
            {
                if (job.Act == actNumber)
                {
                    list.Add(new MercenaryQuestInfo { QuestId = job.QuestId, MinQuestSeq = job.MinQuestSeq, DependOnQuestId = job.DependOnQuestId, RewardLevel = job.RewardLevel });
                }
            }
            return list;
        }
    }
}
