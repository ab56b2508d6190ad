/*
 * Runs XQContext's game start, save and new-act flow against a save folder made for each test. The
 * constructor points XQ_PERSISTENT_DATA_PATH at a unique temp folder and clears the static slot,
 * so StartGame has to load or create one. Dispose undoes both and removes the folder, and the
 * "GameState" collection keeps these tests from running alongside others that set XQContext.Slot.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Tests
{
    [Collection("GameState")]
    public class GameStartTests : IDisposable
    {
        /// <summary>
        /// A new Guid for each test instance keeps runs from reading each other's saves.
        /// </summary>
        private readonly string saveFolder = Path.Combine(Path.GetTempPath(), "xq-start-" + Guid.NewGuid().ToString("N"));

        public GameStartTests()
        {
            Environment.SetEnvironmentVariable("XQ_PERSISTENT_DATA_PATH", saveFolder);
            XQContext.Slot = null;
        }

        public void Dispose()
        {
            XQContext.Slot = null;
            Environment.SetEnvironmentVariable("XQ_PERSISTENT_DATA_PATH", null);
            // The recursive delete removes whatever save files the test wrote; Directory.Delete
            // throws if the folder was never created.
            Directory.Delete(saveFolder, true);
        }

        [Fact]
        public void StartGameWithoutSaveBeginsActOneWithLevelOneHeroAndSaves()
        {
            XQContext.StartGame();

            Assert.Equal(1, XQContext.Hero.CharLevel);
            Assert.True(XQContext.Hero.NextLevelRequiredXP > XQContext.Hero.StartLevelRequiredXP);
            Assert.Equal(1, XQContext.ActiveAct.ActNumber);
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.Info.Id);
            Assert.Equal("A1BASE", XQContext.Slot.LocationId);
            // The test expects Application.persistentDataPath to resolve to saveFolder and exactly
            // one save file to exist after the first start.
            Assert.Single(Directory.GetFiles(Application.persistentDataPath));
        }

        [Fact]
        public void SecondStartGameLoadsWhatTheFirstSaved()
        {
            XQContext.StartGame();
            var sword = new GameCardEquipment { Name = "Sword", EquipmentSubCategory = XQConsts.EquipSubCategories.Sword };
            sword.Affixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = 7, EffectLength = 1.5f });
            XQContext.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.Weapon, sword);
            XQContext.Hero.Inventory.Add(new GameCardEquipment { Name = "Ring" });
            XQContext.Slot.PlayerGold = 1234;
            XQContext.Slot.CompletedQuestIds.Add("Q1_02S");
            XQContext.Slot.CompletedActs.Add(new CompletedActStatus { ActNumber = 1, EnemiesKilled = 40 });
            XQContext.Slot.ActiveAlly = new Ally { Name = "Bren", AllyType = XQConsts.AllyTypes.dwarf1, CharLevel = 3 };
            string affixId = sword.Affixes[0].AffixId;
            // The save type passed here is stored in the slot and comes back after loading.
            XQContext.SaveCurrentSlot(XQConsts.SlotSaveTypes.GameHireAllies);

            // Clearing the slot forces StartGame to read the save instead of keeping the slot in
            // memory.
            XQContext.Slot = null;
            XQContext.StartGame();

            GameSlot slot = XQContext.Slot;
            Assert.Equal(1234, slot.PlayerGold);
            Assert.Equal(XQConsts.SlotSaveTypes.GameHireAllies, slot.SaveType);
            Assert.Equal("Q1_01P", slot.CurrentPrimaryQuestId);
            // Only the task count of the active quest is compared, against a fresh lookup of the
            // quest's info.
            Assert.Equal(QuestsHelper.GetQuestInfo("Q1_01P").Tasks.Count, slot.ActiveQuest.Info.Tasks.Count);
            Assert.Equal(new[] { "Q1_02S" }, slot.CompletedQuestIds);
            Assert.Equal(40, Assert.Single(slot.CompletedActs).EnemiesKilled);
            Assert.Equal(XQConsts.AllyTypes.dwarf1, slot.ActiveAlly.AllyType);
            Assert.Equal("Ring", Assert.Single(slot.Hero.Inventory).Name);
            EquipmentAffix affix = Assert.Single(slot.Hero.EquipmentSlots.Get(XQConsts.EquipSlots.Weapon).Affixes);
            // The affix keeps its generated id, as well as its type, value and effect length,
            // across the save and load.
            Assert.Equal((affixId, XQConsts.EquipmentAffixesTypes.crit_pct, 7, 1.5f), (affix.AffixId, affix.Type, affix.Value, affix.EffectLength));
        }

        [Fact]
        public void BeginNewActMakesItsFirstQuestActiveAtItsBase()
        {
            XQContext.StartGame();
            // Setting the count here lets the test see that the new act starts its own kill count
            // at 0.
            XQContext.Slot.ActiveAct.EnemiesKilled = 12;

            XQContext.BeginNewAct(QuestsHelper.GetActInfo(2));

            Assert.Equal(2, XQContext.ActiveAct.ActNumber);
            Assert.Equal(0, XQContext.ActiveAct.EnemiesKilled);
            Assert.Equal("Q2_01P", XQContext.ActiveQuest.Info.Id);
            Assert.Equal("Q2_01P", XQContext.GetCurrentPrimaryQuest().Info.Id);
            Assert.Equal("A2BASE", XQContext.Slot.LocationId);
            Assert.Equal(XQConsts.SlotSaveTypes.NewAct, XQContext.Slot.SaveType);
        }
    }
}
