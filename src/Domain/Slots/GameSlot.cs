using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Domain.Slots
{
    /// <summary>
    /// A saved game: the hero, the player's gold and arcane stones, where the game stands and what
    /// has been done so far.
    /// </summary>
    public class GameSlot
    {
        public Hero Hero;
        public string LocationId;
        public int PlayerGold;
        public int PlayerArcanes;
        public XQConsts.SlotSaveTypes SaveType;
        public ActStatus ActiveAct;
        public QuestStatus ActiveQuest;
        /// <summary>
        /// The id of the active act's current primary quest.
        /// </summary>
        public string CurrentPrimaryQuestId;
        public List<string> CompletedQuestIds = new List<string>();
        public List<CompletedActStatus> CompletedActs = new List<CompletedActStatus>();
        public Ally ActiveAlly;
        public SlotStats Stats = new SlotStats();
    }

    public class SlotStats
    {
        public int WatchedActCompletedAds;
    }

    /// <summary>
    /// The act being played, with the play time and kills counted so far.
    /// </summary>
    public class ActStatus
    {
        public int ActNumber;
        public long TotalPlayTimeTicks;
        public int EnemiesKilled;
    }

    /// <summary>
    /// What the slot keeps of an act once it is done.
    /// </summary>
    public class CompletedActStatus
    {
        public int ActNumber;
        public long TotalPlayTimeTicks;
        public int EnemiesKilled;
    }

    /// <summary>
    /// A quest being played, its catalogue entry in Info.
    /// </summary>
    public class QuestStatus
    {
        public QuestInfo Info;
    }
}
