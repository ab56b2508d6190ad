using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Character;

namespace Zenvodor.XQuestARPG1.Domain.Chars
{
    /// <summary>
    /// The player's character: level and experience, attributes, what is equipped and what is
    /// carried.
    /// </summary>
    public class Hero
    {
        public string Name;
        public int CharLevel = 1;
        public long CurrentXP;
        public long StartLevelRequiredXP;
        public long NextLevelRequiredXP;
        public int AvailableStatsPoints;
        /// <summary>
        /// The points spent on the character sheet since it was opened, which Cancel gives back.
        /// </summary>
        public StdStats EditStats = new StdStats();
        public HeroStats Stats = new HeroStats();
        public HeroEquipmentSlots EquipmentSlots = new HeroEquipmentSlots();
        /// <summary>
        /// The items the hero carries and has not equipped.
        /// </summary>
        public List<GameCardEquipment> Inventory = new List<GameCardEquipment>();

        /// <summary>
        /// A temporary hero (isTemporary true) is a throwaway that only carries a level, e.g. to read
        /// the XP span of that level; it gets no starting attributes.
        /// </summary>
        public Hero(bool isTemporary)
        {
        }

        public bool CheckHeroesEquipment() { throw new NotImplementedException(Issue); }
        public StdStats GetCurrentStats() { throw new NotImplementedException(Issue); }
        public int GetMaxHealthPoints() { throw new NotImplementedException(Issue); }
        public int GetMaxMagicPoints() { throw new NotImplementedException(Issue); }
        public float GetCurrentDamagePerSecond(bool flag) { throw new NotImplementedException(Issue); }
        public int[] GetCurrentDamage(bool flag) { throw new NotImplementedException(Issue); }
        public int GetElementalDamage(out bool isFire, out bool isIce, out bool isLightning, out bool isPoison) { throw new NotImplementedException(Issue); }
        public int GetCurrentArmor() { throw new NotImplementedException(Issue); }
        public float GetCurrentDamageReduction() { throw new NotImplementedException(Issue); }
        public float GetRegenHpPerSecond() { throw new NotImplementedException(Issue); }
        public float GetRegenMpPerSecond() { throw new NotImplementedException(Issue); }
        public int GetBlockPct() { throw new NotImplementedException(Issue); }
        public int GetDodgePct() { throw new NotImplementedException(Issue); }
        public int GetCriticalPct() { throw new NotImplementedException(Issue); }
        public int GetMissPct() { throw new NotImplementedException(Issue); }
        public float GetMoveSpeedFactor() { throw new NotImplementedException(Issue); }
        public float GetAttackSpeedFactor() { throw new NotImplementedException(Issue); }
        public float GetLifeLeechFactor() { throw new NotImplementedException(Issue); }
        public float GetManaLeechFactor() { throw new NotImplementedException(Issue); }
        public float GetCurrentGoldFactor() { throw new NotImplementedException(Issue); }
        public float GetCurrentLuckFactor() { throw new NotImplementedException(Issue); }

        private const string Issue = "Hero stats, the character sheet and the rename dialog work";
    }

    /// <summary>
    /// The hero's attribute points: the base points, and the points the player spent (User…).
    /// </summary>
    public class HeroStats
    {
        public int Str;
        public int Dex;
        public int Int;
        public int Con;
        public int UserStr;
        public int UserDex;
        public int UserInt;
        public int UserCon;
    }

    /// <summary>
    /// What the hero wears, one item per slot.
    /// </summary>
    public class HeroEquipmentSlots
    {
        public Dictionary<XQConsts.EquipSlots, GameCardEquipment> Items = new Dictionary<XQConsts.EquipSlots, GameCardEquipment>();

        /// <summary>
        /// The item in the slot, or null when the slot is empty.
        /// </summary>
        public GameCardEquipment Get(XQConsts.EquipSlots slot)
        {
            GameCardEquipment item;
            return Items.TryGetValue(slot, out item) ? item : null;
        }

        /// <summary>
        /// Puts the item in the slot (null empties it).
        /// </summary>
        public void Set(XQConsts.EquipSlots slot, GameCardEquipment item)
        {
            if (item == null)
                Items.Remove(slot);
            else
                Items[slot] = item;
        }
    }
}
