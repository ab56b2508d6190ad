/*
 * Checks the quest data helpers: text filling, lookups of quests, locations, acts and speakers,
 * and the XP, gold and third reward value for each kind of quest. StartSlot puts a slot with a
 * hero, act, current primary quest and completed ids into the static XQContext, and most helpers
 * read their state from there, such as hero name and level, completed quests and the active quest.
 * It also resets the in-app store, so act unlocking starts with nothing owned. Several expected
 * numbers are worked examples of the reward rules, such as capping the area level at the hero's
 * level and scaling by how much of a quest was completed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.Purchasing;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// Shares the GameState collection with the scene tests, so the static slot and store are never
    /// changed by two tests at once.
    /// </summary>
    [Collection("GameState")]
    public class QuestsHelperTests
    {
        /// <summary>
        /// A slot playing the act, with the primary quest current and active, and those quests done.
        /// </summary>
        private static GameSlot StartSlot(int act, string primaryQuestId, int heroLevel, string completed = "")
        {
            // The store is reset first, so purchases from earlier tests cannot unlock acts here.
            InAppStore.Reset();
            var slot = new GameSlot
            {
                Hero = new Hero(false) { Name = "Ann", CharLevel = heroLevel },
                ActiveAct = new ActStatus { ActNumber = act },
                CurrentPrimaryQuestId = primaryQuestId,
                ActiveQuest = new QuestStatus { Info = QuestsHelper.GetQuestInfo(primaryQuestId) }
            };
            // The empty default splits to no ids at all, because RemoveEmptyEntries drops the lone
            // empty piece.
            slot.CompletedQuestIds.AddRange(completed.Split(',', StringSplitOptions.RemoveEmptyEntries));
            // Helpers read the slot through XQContext, so it has to be installed before any of
            // them is called.
            XQContext.Slot = slot;
            return slot;
        }

        [Theory]
        [InlineData("Find {0} pieces of wood", "Find 5 pieces of wood")]
        [InlineData("Find {0 pieces", "Find {0 pieces")]
        public void FormatStringFillsTaskDescription(string text, string expected)
        {
            Assert.Equal(expected, QuestsHelper.FormatString(text, 5));
        }

        [Fact]
        public void ContextReadsTheSlot()
        {
            // Q1_03P is current but not completed, so of the act 1 primary quests only Q1_01P
            // counts.
            var slot = StartSlot(1, "Q1_03P", 5, "Q1_01P,Q1_02S,Q1_04S");
            Assert.Same(slot.Hero, XQContext.Hero);
            Assert.Equal(1, XQContext.ActiveAct.ActNumber);
            Assert.Equal("The Necro Bomb", XQContext.ActiveQuest.Info.QuestTitle);
            Assert.Equal(5, XQContext.GetCurrentPrimaryQuest().Info.QuestSequence);
            Assert.True(XQContext.IsQuestCompleted("Q1_02S"));
            Assert.False(XQContext.IsQuestCompleted("Q1_03S"));
            var act = QuestsHelper.GetActInfo(1);
            // Q1_02S and Q1_04S are the two side quests done.
            Assert.Equal(2, XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Side));
            Assert.Equal(1, XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Primary));
            Assert.Equal(0, XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.HorseRiding));
            // StartSlot reset the store, so nothing is owned.
            Assert.False(XQContext.IsProductPurchased("aql_act2pack"));
        }

        [Theory]
        [InlineData("Ann", "Ann")]
        [InlineData(null, "HERO")]
        public void GetQuestInfoFillsSpeakersAndHeroName(string heroName, string shown)
        {
            // The name is set after StartSlot, and GetQuestInfo fills it in when called, so the
            // later name is the one used.
            StartSlot(2, "Q2_01P", 16).Hero.Name = heroName;
            var quest = QuestsHelper.GetQuestInfo("Q2_01P");
            Assert.Equal("The lost council", quest.QuestTitle);
            // Task ids are their positions, from 0 upwards in order.
            Assert.Equal(Enumerable.Range(0, quest.Tasks.Count), quest.Tasks.Select(t => t.Id));
            var baron = quest.Tasks[2].Lines[0];
            Assert.Equal("Baron Edsworth", baron.CharName);
            Assert.Equal("Daughter, you are finally back! And you must be " + shown + ", I was eager to meet you.", baron.LineText);
            // A line whose speaker has no name gets an empty string rather than null.
            Assert.Equal("", QuestsHelper.GetQuestInfo("Q1_09M").Tasks[0].Lines[0].CharName);
        }

        [Fact]
        public void GetQuestInfoOfUnknownIdHasOnlyItsId()
        {
            // With no slot loaded, looking up an unknown id still works and does not throw.
            XQContext.Slot = null;
            var quest = QuestsHelper.GetQuestInfo("Q9_99X");
            Assert.Equal("Q9_99X", quest.Id);
            Assert.Null(quest.LocationId);
            Assert.Null(quest.QuestTitle);
            // Tasks is an empty list, not null.
            Assert.Empty(quest.Tasks);
        }

        [Fact]
        public void SpeakersNamesAndTheAllyAlive()
        {
            XQContext.Slot = null;
            // With no slot, the hero's speaker entry falls back to HERO.
            Assert.Equal("HERO", QuestsHelper.GetCharsNames()["CHS0"]);
            var slot = StartSlot(1, "Q1_01P", 1);
            var lines = QuestsHelper.GetQuestInfo("Q1_01P").Tasks[0].Lines;
            Assert.Equal("Cenon", QuestsHelper.GetCharName(lines[0]));
            slot.Hero.Name = "Bo";
            // The hero's lines follow a rename straight away, because the name is read when asked.
            Assert.Equal("Bo", QuestsHelper.GetCharName(lines[1]));
            // Cenon counts as not alive until the slot has an ally, and any Ally object is enough.
            Assert.False(QuestsHelper.IsCharAlive(lines[0]));
            Assert.True(QuestsHelper.IsCharAlive(lines[1]));
            slot.ActiveAlly = new Ally();
            Assert.True(QuestsHelper.IsCharAlive(lines[0]));
        }

        [Fact]
        public void LocationsAndActs()
        {
            var locations = QuestsHelper.GetLocations();
            // Each location is stored under its own id.
            Assert.All(locations, pair => Assert.Equal(pair.Key, pair.Value.Id));
            Assert.Equal("Northern Wilds", QuestsHelper.GetLocationNameById("A1O3"));
            Assert.Equal(11, QuestsHelper.GetLocationById("A1O3").RewardLevel);
            Assert.Equal("A2BASE", QuestsHelper.GetBaseLocationByAct(2));
            // An act with no base location throws, while looking up its first quest below returns
            // null instead.
            Assert.Throws<NotImplementedException>(() => QuestsHelper.GetBaseLocationByAct(5));
            Assert.Equal("Q3_01P", QuestsHelper.GetFirstQuestIdByAct(3));
            Assert.Null(QuestsHelper.GetFirstQuestIdByAct(5));
            var console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                // An unknown location gives a name made from its id and a null location, and each
                // lookup logs its own error line, checked after the console is restored.
                Assert.Equal("* X9 *", QuestsHelper.GetLocationNameById("X9"));
                Assert.Null(QuestsHelper.GetLocationById("X9"));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Error: ATTENTION LOCATION NAME NOT FOUND:X9", log.ToString());
            Assert.Contains("Error: ATTENTION LOCATION NOT FOUND:X9", log.ToString());
        }

        [Fact]
        public void GetActInfoMarksCurrentAndCompletedActs()
        {
            // Act 1's listed quests are done, and act 2 is current with none of its own finished.
            var slot = StartSlot(2, "Q2_01P", 16, "Q1_01P,Q1_03P,Q1_05P,Q1_07P,Q1_02S,Q1_06F,Q1_09M,Q1_10M");
            slot.CompletedActs.Add(new CompletedActStatus { ActNumber = 1, TotalPlayTimeTicks = 1234, EnemiesKilled = 56 });
            var act1 = QuestsHelper.GetActInfo(1);
            Assert.True(act1.IsCompleted);
            Assert.False(act1.IsCurrent);
            // From the list: Q1_01P, Q1_03P, Q1_05P and Q1_07P are 4 primary, Q1_02S is 1 side,
            // Q1_06F is 1 fight, and Q1_09M and Q1_10M are 2 mercenary.
            Assert.Equal(new[] { 4, 1, 1, 2 }, new[] { act1.CompletedPrimaryQuests, act1.CompletedSideQuests, act1.CompletedFightQuests, act1.CompletedMercenaryQuests });
            // Play time and kills come from the CompletedActs entry, not from the quests.
            Assert.Equal(1234, act1.CompletedPlayTimeTicks);
            Assert.Equal(56, act1.EnemiesKilled);
            var act2 = QuestsHelper.GetActInfo(2);
            Assert.True(act2.IsCurrent);
            Assert.False(act2.IsCompleted);
            Assert.Equal(0, act2.CompletedPrimaryQuests);
            // A future act is neither current nor completed but still lists its primary quests.
            var act3 = QuestsHelper.GetActInfo(3);
            Assert.False(act3.IsCurrent || act3.IsCompleted);
            Assert.Equal(new[] { "Q3_01P", "Q3_02P", "Q3_03P" }, act3.PrimaryQuestIds);
        }

        [Theory]
        [InlineData(null, false, false)]
        [InlineData("aql_act2pack", true, false)]
        [InlineData("aql_act3pack", false, true)]
        [InlineData("aql_acts23_bundle", true, true)]
        public void ActsTwoAndThreeNeedTheirPurchase(string bought, bool act2Enabled, bool act3Enabled)
        {
            StartSlot(1, "Q1_01P", 1);
            try
            {
                // The first case marks null, which must unlock no act.
                InAppStore.MarkOwned(bought);
                Assert.True(QuestsHelper.GetActInfo(1).IsEnabled);
                Assert.Equal(act2Enabled, QuestsHelper.GetActInfo(2).IsEnabled);
                Assert.Equal(act3Enabled, QuestsHelper.GetActInfo(3).IsEnabled);
                var act4 = QuestsHelper.GetActInfo(4);
                // Act 4 is not in the game, so no purchase enables it, while act 3 is in the game
                // and only needs buying.
                Assert.True(act4.IsNotAvailableInGame);
                Assert.False(act4.IsEnabled);
                Assert.False(QuestsHelper.GetActInfo(3).IsNotAvailableInGame);
            }
            finally
            {
                // Cleared here too, so the owned product cannot reach the next test even when an
                // assertion fails.
                InAppStore.Reset();
            }
        }

        [Theory]
        [InlineData(10, "A1O3", 10)]
        [InlineData(20, "A1O3", 11)]
        [InlineData(1, "A0BASE", 1)]
        public void RewardLevelIsTheAreasButNotAboveTheHero(int heroLevel, string locationId, int expected)
        {
            var hero = new Hero(true) { CharLevel = heroLevel };
            Assert.Equal(expected, LevelHelper.GetRewardAreaLevel(hero, locationId));
            // The mercenary version takes the level from the job and must agree with the
            // area-based one.
            var job = new MercenaryQuestInfo { RewardLevel = QuestsHelper.GetLocationById(locationId).RewardLevel };
            Assert.Equal(expected, LevelHelper.GetMercenaryRewardAreaLevel(hero, job));
        }

        [Theory]
        [InlineData("Q1_03P", 10, 8000, 16800, 3)] // primary, A1O2P1 reward level 8
        [InlineData("Q1_03P", 1, 1000, 1500, 3)]   // level 1 pays the base gold
        [InlineData("Q1_02S", 10, 1000, 600, 1)]   // side, A1O1S1 reward level 2
        [InlineData("Q1_06F", 10, 3000, 2520, 1)]  // fight, A1O3F1 reward level 12, hero 10
        public void GetQuestRewardByType(string questId, int heroLevel, long xp, long gold, long sp)
        {
            var hero = new Hero(true) { CharLevel = heroLevel };
            // The result holds XP, gold and a third value, in that order.
            Assert.Equal(new[] { xp, gold, sp }, QuestsHelper.GetQuestReward(hero, QuestsHelper.GetQuestInfo(questId)));
        }

        [Fact]
        public void MercenaryAndActRewards()
        {
            // The mercenary and act rewards are checked for a level 20 hero.
            StartSlot(1, "Q1_05P", 20);
            var hero = new Hero(true) { CharLevel = 20 };
            var job = QuestsHelper.GetMercenaryQuestById("Q1_14M");
            Assert.Equal(new long[] { 3000, 4620, 2 }, QuestsHelper.GetMercenaryQuestReward(hero, job));
            Assert.Equal(new long[] { 7000, 39000, 5 }, QuestsHelper.GetActReward(hero, QuestsHelper.GetQuestInfo("Q1_07P")));
        }

        [Theory]
        [InlineData(20, 55, 3380)]
        [InlineData(20, 5, 0)]
        [InlineData(20, 95, 6160)]
        [InlineData(1, 100, 400)]
        public void GetHorseQuestRewardScalesWithCompletion(int heroLevel, float pctComplete, int expected)
        {
            var hero = new Hero(true) { CharLevel = heroLevel };
            // At 5 % done the horse quest pays nothing, while the other rows pay more as more is
            // completed.
            Assert.Equal(expected, QuestsHelper.GetHorseQuestReward(hero, QuestsHelper.GetQuestInfo("Q1_08H"), pctComplete));
        }

        [Theory]
        [InlineData(1, "Q1_03P", 10, 1680)] // a tenth of 16800
        [InlineData(1, "Q1_02S", 3, 300)]   // 60, raised to the floor
        [InlineData(2, "Q2_04F", 19, 500)]  // 504, down to a multiple of 5
        public void GetInGameVideoRewardGoldIsATenthOfTheActiveQuestsGold(int act, string questId, int heroLevel, int expected)
        {
            // The video gold is taken from the active quest in the slot, so the quest and hero
            // level come from StartSlot.
            StartSlot(act, questId, heroLevel);
            Assert.Equal(expected, QuestsHelper.GetInGameVideoRewardGold());
        }

        [Fact]
        public void MercenaryJobsOfEachAct()
        {
            StartSlot(1, "Q1_01P", 1);
            // Acts 0 to 6 are each checked, including acts whose job lists may be empty.
            for (var act = 0; act <= 6; act++)
            {
                var jobs = MercenaryStatsHelper.GetMercenaryQuestsInfo(act);
                Assert.Equal(QuestsHelper.GetActInfo(act).MercenaryQuestIds, jobs.Select(j => j.QuestId));
                var primarySeqs = QuestsHelper.GetActInfo(act).PrimaryQuestIds.Select(id => QuestsHelper.GetQuestInfo(id).QuestSequence);
                foreach (var job in jobs)
                {
                    // A job either has no story requirement (0) or waits for the sequence of one
                    // of its act's primary quests.
                    Assert.True(job.MinQuestSeq == 0 || primarySeqs.Contains(job.MinQuestSeq), job.QuestId);
                    // "Title #n" depends on "Title #n-1".
                    var title = QuestsHelper.GetQuestInfo(job.QuestId).QuestTitle;
                    // For example, a job titled "X #3" gives n = 3, must depend on the quest
                    // titled "X #2" and has a non-empty DependOnQuestId, while an unnumbered title
                    // counts as n = 1 with "" as its dependency.
                    var n = title.Contains(" #") ? int.Parse(title.Substring(title.IndexOf('#') + 1)) : 1;
                    var before = n > 1 ? title.Substring(0, title.IndexOf('#') + 1) + (n - 1) : null;
                    Assert.Equal(before, n > 1 ? QuestsHelper.GetQuestInfo(job.DependOnQuestId).QuestTitle : null);
                    Assert.Equal(n > 1, job.DependOnQuestId != "");
                }
            }
            // Each call builds new job objects, so changing one list cannot change another.
            Assert.NotSame(MercenaryStatsHelper.GetMercenaryQuestsInfo(1)[0], MercenaryStatsHelper.GetMercenaryQuestsInfo(1)[0]);
            Assert.Equal("Q1_10M", QuestsHelper.GetMercenaryQuestById("Q1_11M").DependOnQuestId);
            // An id that is no mercenary job gives null.
            Assert.Null(QuestsHelper.GetMercenaryQuestById("Q2_10M"));
        }

        [Theory]
        [InlineData("Q1_01P", "", "Q1_09M,Q1_10M")]
        [InlineData("Q1_03P", "Q1_09M,Q1_10M,Q1_11M,Q1_13M", "Q1_12M")]
        [InlineData("Q1_05P", "Q1_09M,Q1_10M,Q1_11M,Q1_13M", "Q1_12M,Q1_14M")]
        public void GetEnabledMercenaryQuestsFollowsStoryAndSeries(string primaryQuestId, string completed, string expected)
        {
            StartSlot(1, primaryQuestId, 5, completed);
            var jobs = QuestsHelper.GetEnabledMercenaryQuests();
            Assert.Equal(expected.Split(','), jobs.Select(j => j.QuestId));
            // Each job carries the quest info under its own id.
            Assert.All(jobs, j => Assert.Equal(j.QuestId, j.Info.Id));
            XQContext.Slot.ActiveQuest = null;
            // Without an active quest the result is null, not an empty list.
            Assert.Null(QuestsHelper.GetEnabledMercenaryQuests());
        }
    }
}
