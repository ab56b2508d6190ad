using System;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Slots;

namespace Zenvodor.XQuestARPG1.Common
{
    /// <summary>
    /// The running game's state: the loaded slot and what the scenes hand on to each other.
    /// </summary>
    public static class XQContext
    {
        private const string QuestsIssue = "Quests, acts, rewards and mercenary jobs work (QuestsHelper)";
        private const string ScenesIssue = "The menu scenes work: About, Act selection, Act complete, Ally hiring";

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

        public static Hero Hero { get { throw new NotImplementedException(QuestsIssue); } }

        public static ActStatus ActiveAct { get { throw new NotImplementedException(QuestsIssue); } }

        public static QuestStatus ActiveQuest { get { throw new NotImplementedException(QuestsIssue); } }

        public static bool IsAllyPlaying { get { throw new NotImplementedException(QuestsIssue); } }

        public static QuestStatus GetCurrentPrimaryQuest() { throw new NotImplementedException(QuestsIssue); }

        public static bool IsQuestCompleted(string questId) { throw new NotImplementedException(QuestsIssue); }

        public static int GetCompletedQuestsCount(GameActInfo act, XQConsts.QuestTypes questType) { throw new NotImplementedException(QuestsIssue); }

        public static bool IsProductPurchased(string productId) { throw new NotImplementedException(QuestsIssue); }

        public static bool IsIAPEnabled() { throw new NotImplementedException(ScenesIssue); }

        public static void BeginNewAct(GameActInfo act) { throw new NotImplementedException(ScenesIssue); }

        public static void HireAllyAndActivate(Ally ally) { throw new NotImplementedException(ScenesIssue); }

        public static void SaveCurrentSlot(XQConsts.SlotSaveTypes saveType) { throw new NotImplementedException(ScenesIssue); }
    }
}
