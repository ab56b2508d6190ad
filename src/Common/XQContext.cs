using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Common
{
    /// <summary>
    /// The running game's state: the loaded slot and what the scenes hand on to each other.
    /// </summary>
    public static class XQContext
    {
        private const string ScenesIssue = "The menu scenes work: About, Act selection, Act complete, Ally hiring";
        private const string StartIssue = "The start: load or begin a game, and a short host that runs a scene";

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
            throw new NotImplementedException(StartIssue);
        }

        public static void BeginNewAct(GameActInfo act)
        {
            throw new NotImplementedException(ScenesIssue);
        }

        public static void SaveCurrentSlot(XQConsts.SlotSaveTypes saveType)
        {
            throw new NotImplementedException(ScenesIssue);
        }
    }
}
