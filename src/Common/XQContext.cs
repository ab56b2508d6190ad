using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Purchasing;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Common
{
    /// <summary>
    /// The running game's state: the loaded slot and what the scenes hand on to each other.
    /// </summary>
    public static class XQContext
    {
        /// <summary>
        /// The slot being played.
        /// </summary>
        public static GameSlot Slot;

        /// <summary>
        /// The rewards of the act just completed, for the act complete screen to show once.
        /// </summary>
        public static XQConsts.TaskCompletedResult ActCompletedResult;

        /// <summary>
        /// Asks the act selection screen to offer its promotional video.
        /// </summary>
        public static bool RequestActSelectionPromoVideo;

        public static Hero Hero { get { return Slot != null ? Slot.Hero : null; } }

        /// <summary>
        /// The slot's record of the act being played.
        /// </summary>
        public static ActStatus ActiveAct { get { return Slot != null ? Slot.ActiveAct : null; } }

        /// <summary>
        /// The quest being played.
        /// </summary>
        public static QuestStatus ActiveQuest { get { return Slot != null ? Slot.ActiveQuest : null; } }

        /// <summary>
        /// True while the slot has an active ally.
        /// </summary>
        public static bool IsAllyPlaying { get { return Slot != null && Slot.ActiveAlly != null; } }

        /// <summary>
        /// The active act's current primary quest, which the slot remembers by id.
        /// </summary>
        public static QuestStatus GetCurrentPrimaryQuest()
        {
            return new QuestStatus { Info = QuestsHelper.GetQuestInfo(Slot.CurrentPrimaryQuestId) };
        }

        public static bool IsQuestCompleted(string questId)
        {
            return Slot.CompletedQuestIds.Contains(questId);
        }

        /// <summary>
        /// How many of the act's quests of that type are completed.
        /// </summary>
        public static int GetCompletedQuestsCount(GameActInfo act, XQConsts.QuestTypes questType)
        {
            List<string> questIds;
            switch (questType)
            {
                case XQConsts.QuestTypes.Primary: questIds = act.PrimaryQuestIds; break;
                case XQConsts.QuestTypes.Side: questIds = act.SideQuestIds; break;
                case XQConsts.QuestTypes.Fight: questIds = act.FightQuestIds; break;
                case XQConsts.QuestTypes.Mercenary: questIds = act.MercenaryQuestIds; break;
                default: questIds = act.HorseQuestIds; break;
            }
            return questIds.FindAll(IsQuestCompleted).Count;
        }

        /// <summary>
        /// Asks the in-app store whether the player owns the product.
        /// </summary>
        public static bool IsProductPurchased(string productId)
        {
            return InAppStore.IsOwned(productId);
        }

        public static bool IsIAPEnabled()
        {
            return InAppStore.IsAvailable;
        }

        public static void HireAllyAndActivate(Ally ally)
        {
            Slot.PlayerGold -= ally.HireGoldCost;
            Slot.PlayerArcanes -= ally.HireArcanesCost;
            Slot.ActiveAlly = ally;
        }

        /// <summary>
        /// Loads the saved slot when there is one, else begins a new game.
        /// </summary>
        public static void StartGame()
        {
            string path = SlotFilePath;
            if (File.Exists(path))
            {
                Slot = JsonConvert.DeserializeObject<GameSlot>(File.ReadAllText(path), SlotJsonSettings);
                LogHelper.LogDebug("Saved game loaded from " + path);
                return;
            }

            var hero = new Hero(false);
            hero.Name = NewHeroName;
            hero.CharLevel = 1;
            HeroStatsHelper.InitHeroXP(hero);
            // No act is begun yet: GetActInfo reads the active act's number, so the slot holds an
            // empty record (act 0) until BeginNewAct replaces it.
            Slot = new GameSlot { Hero = hero, ActiveAct = new ActStatus() };
            BeginNewAct(QuestsHelper.GetActInfo(1));
            LogHelper.LogDebug("New game begun, saved to " + path);
        }

        /// <summary>
        /// Makes the act the active one, from its first quest at its base, and saves the slot.
        /// </summary>
        public static void BeginNewAct(GameActInfo act)
        {
            string firstQuestId = QuestsHelper.GetFirstQuestIdByAct(act.Number);
            Slot.ActiveAct = new ActStatus { ActNumber = act.Number };
            Slot.ActiveQuest = new QuestStatus { Info = QuestsHelper.GetQuestInfo(firstQuestId) };
            Slot.CurrentPrimaryQuestId = firstQuestId;
            Slot.LocationId = QuestsHelper.GetBaseLocationByAct(act.Number);
            SaveCurrentSlot(XQConsts.SlotSaveTypes.NewAct);
        }

        /// <summary>
        /// Writes the slot, with the type of this save, to the save file.
        /// </summary>
        public static void SaveCurrentSlot(XQConsts.SlotSaveTypes saveType)
        {
            Slot.SaveType = saveType;
            File.WriteAllText(SlotFilePath, JsonConvert.SerializeObject(Slot, SlotJsonSettings));
        }

        private const string NewHeroName = "Hero";

        /// <summary>
        /// The save file: slot.json in the engine's persistent data folder.
        /// </summary>
        private static string SlotFilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "slot.json"); }
        }

        /// <summary>
        /// Loading replaces the lists and objects a new instance starts with (e.g. a new hero's
        /// own items) instead of adding the saved ones to them.
        /// </summary>
        private static readonly JsonSerializerSettings SlotJsonSettings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Formatting = Formatting.Indented
        };
    }
}
