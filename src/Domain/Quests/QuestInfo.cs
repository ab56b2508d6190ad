using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    /// <summary>
    /// One quest of the catalogue: where it is played, its type and its tasks in the order they run.
    /// </summary>
    public class QuestInfo
    {
        public string Id;
        public int ActNumber;
        public int QuestNumber;
        public int QuestSequence;
        public string LocationId;
        public XQConsts.QuestTypes QuestType;
        public string NextQuestId;
        public string QuestTitle;
        public List<QuestTaskInfo> Tasks = new List<QuestTaskInfo>();
    }

    /// <summary>
    /// One step of a quest, with the dialogue spoken when it starts.
    /// </summary>
    public class QuestTaskInfo
    {
        public int Id;
        public string TaskCode;
        public string TaskLocationId;
        public string TaskDescription;
        public bool IsStartTask;
        public bool IsEndTask;
        public bool IsFinal;
        public XQConsts.TaskSpecials TaskSpecial;
        public XQConsts.QuestTaskTypes TaskType;
        public int ValueQuantity;
        public XQConsts.ItemCardTypes ValueItemType;
        public int TimeLimit;
        public List<QuestDialogueLine> Lines = new List<QuestDialogueLine>();
    }

    public class QuestDialogueLine
    {
        public string CharId;
        public string CharName;
        public string LineText;
    }

    /// <summary>
    /// A mercenary job: the quest it plays, the primary quest sequence that unlocks it, the job it
    /// depends on and its reward level (read like a location's RewardLevel).
    /// </summary>
    public class MercenaryQuestInfo
    {
        public string QuestId;
        public string DependOnQuestId;
        public int MinQuestSeq;
        public int RewardLevel;
        public QuestInfo Info;
    }

    /// <summary>
    /// A place of the world, with its level figures: the enemies' lowest and highest level, the
    /// level of its rewards, and the lowest and recommended hero level.
    /// </summary>
    public class GameLocationInfo
    {
        public int ActNumber;
        public string Id;
        public string Name;
        public bool IsBaseLocation;
        public int MinEnemyLevel;
        public int MaxEnemyLevel;
        public int RewardLevel;
        public int MinHeroLevel;
        public int RecommendedHeroLevel;

        public GameLocationInfo(int actNumber, string id, string name, bool isBaseLocation, int minEnemyLevel, int maxEnemyLevel, int rewardLevel, int minHeroLevel, int recommendedHeroLevel)
        {
            this.ActNumber = actNumber;
            this.Id = id;
            this.Name = name;
            this.IsBaseLocation = isBaseLocation;
            this.MinEnemyLevel = minEnemyLevel;
            this.MaxEnemyLevel = maxEnemyLevel;
            this.RewardLevel = rewardLevel;
            this.MinHeroLevel = minHeroLevel;
            this.RecommendedHeroLevel = recommendedHeroLevel;
        }
    }

    /// <summary>
    /// An act of the game: its quest lists and, for the act selection screen, its state.
    /// </summary>
    public class GameActInfo
    {
        public int Number;
        public string Description;
        public List<string> PrimaryQuestIds = new List<string>();
        public List<string> SideQuestIds = new List<string>();
        public List<string> FightQuestIds = new List<string>();
        public List<string> MercenaryQuestIds = new List<string>();
        public List<string> HorseQuestIds = new List<string>();
        public bool IsCurrent;
        public bool IsCompleted;
        public bool IsEnabled;
        public bool IsNotAvailableInGame;
        public int CompletedPrimaryQuests;
        public int CompletedSideQuests;
        public int CompletedFightQuests;
        public int CompletedMercenaryQuests;
        public long CompletedPlayTimeTicks;
        public int EnemiesKilled;
    }
}
