using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Engine;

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
            if (!isTemporary)
            {
                Stats.Str = StartingAttributePoints;
                Stats.Dex = StartingAttributePoints;
                Stats.Int = StartingAttributePoints;
                Stats.Con = StartingAttributePoints;
            }
        }

        #region Base values and growth (the one place for the hero's numbers)

        /// <summary>Base points of each attribute a new (not temporary) hero starts with.</summary>
        private const int StartingAttributePoints = 10;

        /// <summary>Max HP at level 1, before Constitution and items.</summary>
        private const int BaseHealthPoints = 100;
        /// <summary>Max HP gained with each level above 1.</summary>
        private const int HealthPointsPerLevel = 20;
        /// <summary>Max MP at level 1, before Intelligence and items.</summary>
        private const int BaseMagicPoints = 50;
        /// <summary>Max MP gained with each level above 1.</summary>
        private const int MagicPointsPerLevel = 5;

        /// <summary>HP regenerated per second at level 1; liferegen_pct raises this base.</summary>
        private const float BaseHpRegenPerSecond = 1f;
        /// <summary>HP regeneration per second gained with each level above 1.</summary>
        private const float HpRegenPerLevel = 0.2f;
        /// <summary>MP regenerated per second at level 1; manaregen_pct raises this base.</summary>
        private const float BaseMpRegenPerSecond = 1f;
        /// <summary>MP regeneration per second gained with each level above 1.</summary>
        private const float MpRegenPerLevel = 0.1f;

        /// <summary>Damage range of a hit with no weapon equipped.</summary>
        private const int UnarmedDamageMin = 1;
        private const int UnarmedDamageMax = 2;
        /// <summary>Attacks per second at 100 % attack speed.</summary>
        private const float BaseAttacksPerSecond = 1f;

        /// <summary>Critical hit chance (%) before Dexterity and items.</summary>
        private const float BaseCriticalPct = 5f;
        /// <summary>
        /// Chance (%) that any attack of the hero misses. Nothing in the game lowers it: no
        /// attribute line and no item bonus speaks of missing.
        /// </summary>
        private const int BaseMissPct = 5;
        /// <summary>Block and dodge chances stop here, so the hero is never out of reach.</summary>
        private const int MaxAvoidPct = 75;
        /// <summary>
        /// Armor that halves the damage taken, per hero level: reduction = armor / (armor + this *
        /// level), so it is 0 with no armor and never reaches 1.
        /// </summary>
        private const int ArmorForHalfDamagePerLevel = 50;

        // What one attribute point adds, as the character sheet's info lines tell the player
        // (CharStatsPanel.LoadStatsDetails).
        /// <summary>Each Str point: +1 % damage.</summary>
        public const float DamageFactorPerStr = 0.01f;
        /// <summary>Each Dex point: +0.08 % critical hit chance.</summary>
        public const float CriticalPctPerDex = 0.08f;
        /// <summary>Each Dex point: +0.08 % dodge chance.</summary>
        public const float DodgePctPerDex = 0.08f;
        /// <summary>Each Dex point: +0.3 % attack speed.</summary>
        public const float AttackSpeedFactorPerDex = 0.003f;
        /// <summary>Each Int point: +10 MP.</summary>
        public const int MagicPointsPerInt = 10;
        /// <summary>Each Int point: +0.03 MP per second.</summary>
        public const float MpRegenPerInt = 0.03f;
        /// <summary>Each Con point: +10 HP.</summary>
        public const int HealthPointsPerCon = 10;

        #endregion

        /// <summary>
        /// Takes off each equipped item whose requirements the hero no longer meets (the rule of
        /// CardsHelper.IsEquipmentEquippable) and keeps it in the Inventory. True when anything was
        /// taken off.
        /// </summary>
        public bool CheckHeroesEquipment()
        {
            bool changed = false;
            foreach (var pair in new List<KeyValuePair<XQConsts.EquipSlots, GameCardEquipment>>(EquipmentSlots.Items))
            {
                if (!CardsHelper.IsEquipmentEquippable(pair.Value, this))
                {
                    EquipmentSlots.Set(pair.Key, null);
                    Inventory.Add(pair.Value);
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Each attribute: base points + points spent + what equipped items and their gems add. The
        /// Is…Increased flags are true when items add to that attribute.
        /// </summary>
        public StdStats GetCurrentStats()
        {
            int str = GetItemsBonus(XQConsts.EquipmentAffixesTypes.strengthV);
            int dex = GetItemsBonus(XQConsts.EquipmentAffixesTypes.dexV);
            int intel = GetItemsBonus(XQConsts.EquipmentAffixesTypes.intV);
            int con = GetItemsBonus(XQConsts.EquipmentAffixesTypes.conV);
            StdStats stats = GetOwnStats();
            stats.Str += str;
            stats.Dex += dex;
            stats.Int += intel;
            stats.Con += con;
            stats.IsStrIncreased = str > 0;
            stats.IsDexIncreased = dex > 0;
            stats.IsIntIncreased = intel > 0;
            stats.IsConIncreased = con > 0;
            return stats;
        }

        /// <summary>
        /// The hero's own attributes: base points + points spent, without any item.
        /// </summary>
        public StdStats GetOwnStats()
        {
            return new StdStats
            {
                Str = Stats.Str + Stats.UserStr,
                Dex = Stats.Dex + Stats.UserDex,
                Int = Stats.Int + Stats.UserInt,
                Con = Stats.Con + Stats.UserCon
            };
        }

        /// <summary>
        /// Base HP grown by level, + 10 per Con point, + the items' lifeV.
        /// </summary>
        public int GetMaxHealthPoints()
        {
            return BaseHealthPoints + HealthPointsPerLevel * (CharLevel - 1)
                + GetCurrentStats().Con * HealthPointsPerCon
                + GetItemsBonus(XQConsts.EquipmentAffixesTypes.lifeV);
        }

        /// <summary>
        /// Base MP grown by level, + 10 per Int point, + the items' manaV.
        /// </summary>
        public int GetMaxMagicPoints()
        {
            return BaseMagicPoints + MagicPointsPerLevel * (CharLevel - 1)
                + GetCurrentStats().Int * MagicPointsPerInt
                + GetItemsBonus(XQConsts.EquipmentAffixesTypes.manaV);
        }

        /// <summary>
        /// The average hit of GetCurrentDamage times the attacks per second.
        /// includeElemental: as for GetCurrentDamage.
        /// </summary>
        public float GetCurrentDamagePerSecond(bool includeElemental)
        {
            int[] damage = GetCurrentDamage(includeElemental);
            return (damage[0] + damage[1]) / 2f * BaseAttacksPerSecond * GetAttackSpeedFactor();
        }

        /// <summary>
        /// The damage of one hit as [min, max]: the weapon's damage (or the unarmed damage) plus
        /// the items' flat dmgV_pct, raised by 1 % per Str point and by the items' dmg_pct.
        /// includeElemental true adds the items' elemental damage (GetElementalDamage) to both
        /// ends; false gives the physical damage alone, as the character sheet shows it beside its
        /// own "Elemental damage" row.
        /// </summary>
        public int[] GetCurrentDamage(bool includeElemental)
        {
            GameCardEquipment weapon = EquipmentSlots.Get(XQConsts.EquipSlots.Weapon);
            int min = weapon != null ? weapon.Effects.DamageMin : UnarmedDamageMin;
            int max = weapon != null ? weapon.Effects.DamageMax : UnarmedDamageMax;
            int flat = GetItemsBonus(XQConsts.EquipmentAffixesTypes.dmgV_pct);
            float factor = 1 + GetCurrentStats().Str * DamageFactorPerStr
                + GetItemsBonus(XQConsts.EquipmentAffixesTypes.dmg_pct) / 100f;
            int elemental = 0;
            if (includeElemental)
            {
                bool isFire, isIce, isLightning, isPoison;
                elemental = GetElementalDamage(out isFire, out isIce, out isLightning, out isPoison);
            }
            return new[]
            {
                RoundToInt((min + flat) * factor) + elemental,
                RoundToInt((max + flat) * factor) + elemental
            };
        }

        /// <summary>
        /// The flat elemental damage the items add to each hit (fire, ice, lightning and poison
        /// together); each flag tells that element is present.
        /// </summary>
        public int GetElementalDamage(out bool isFire, out bool isIce, out bool isLightning, out bool isPoison)
        {
            int fire = GetItemsBonus(XQConsts.EquipmentAffixesTypes.firedmgV_pct);
            int ice = GetItemsBonus(XQConsts.EquipmentAffixesTypes.icedmgV_pct);
            int lightning = GetItemsBonus(XQConsts.EquipmentAffixesTypes.lightdmgV_pct);
            int poison = GetItemsBonus(XQConsts.EquipmentAffixesTypes.poisondmgV_pct);
            isFire = fire > 0;
            isIce = ice > 0;
            isLightning = lightning > 0;
            isPoison = poison > 0;
            return fire + ice + lightning + poison;
        }

        /// <summary>
        /// The items' ArmorClass together, raised by their armor_pct.
        /// </summary>
        public int GetCurrentArmor()
        {
            int armor = 0;
            foreach (GameCardEquipment item in EquipmentSlots.Items.Values)
                armor += item.Effects.ArmorClass;
            return RoundToInt(armor * (1 + GetItemsBonus(XQConsts.EquipmentAffixesTypes.armor_pct) / 100f));
        }

        /// <summary>
        /// The fraction of damage taken that armor removes: armor / (armor + 50 * level). 0 with no
        /// armor, one half when armor is 50 per level, never 1.
        /// </summary>
        public float GetCurrentDamageReduction()
        {
            int armor = GetCurrentArmor();
            return (float)armor / (armor + ArmorForHalfDamagePerLevel * CharLevel);
        }

        /// <summary>
        /// Base HP regeneration grown by level, raised by the items' liferegen_pct.
        /// </summary>
        public float GetRegenHpPerSecond()
        {
            float regen = BaseHpRegenPerSecond + HpRegenPerLevel * (CharLevel - 1);
            return regen * (1 + GetItemsBonus(XQConsts.EquipmentAffixesTypes.liferegen_pct) / 100f);
        }

        /// <summary>
        /// Base MP regeneration grown by level, raised by the items' manaregen_pct, + 0.03 MP/s per
        /// Int point (added as is, so it matches the sheet's Intelligence line).
        /// </summary>
        public float GetRegenMpPerSecond()
        {
            float regen = BaseMpRegenPerSecond + MpRegenPerLevel * (CharLevel - 1);
            return regen * (1 + GetItemsBonus(XQConsts.EquipmentAffixesTypes.manaregen_pct) / 100f)
                + GetCurrentStats().Int * MpRegenPerInt;
        }

        /// <summary>
        /// The items' BlockPct together (a shield's), at most 75 %.
        /// </summary>
        public int GetBlockPct()
        {
            int block = 0;
            foreach (GameCardEquipment item in EquipmentSlots.Items.Values)
                block += item.Effects.BlockPct;
            return Math.Min(block, MaxAvoidPct);
        }

        /// <summary>
        /// 0.08 % per Dex point + the items' dodge_pct, rounded, at most 75 %.
        /// </summary>
        public int GetDodgePct()
        {
            float dodge = GetCurrentStats().Dex * DodgePctPerDex + GetItemsBonus(XQConsts.EquipmentAffixesTypes.dodge_pct);
            return Math.Min(RoundToInt(dodge), MaxAvoidPct);
        }

        /// <summary>
        /// 5 % + 0.08 % per Dex point + the items' crit_pct, rounded, at most 100 %.
        /// </summary>
        public int GetCriticalPct()
        {
            float crit = BaseCriticalPct + GetCurrentStats().Dex * CriticalPctPerDex
                + GetItemsBonus(XQConsts.EquipmentAffixesTypes.crit_pct);
            return Math.Min(RoundToInt(crit), 100);
        }

        /// <summary>
        /// The chance that an attack misses: always 5 %.
        /// </summary>
        public int GetMissPct()
        {
            return BaseMissPct;
        }

        /// <summary>
        /// 1 + the items' MoveSpeedPct and movspeed_pct, as a fraction (1 = normal speed).
        /// </summary>
        public float GetMoveSpeedFactor()
        {
            int pct = GetItemsBonus(XQConsts.EquipmentAffixesTypes.movspeed_pct);
            foreach (GameCardEquipment item in EquipmentSlots.Items.Values)
                pct += item.Effects.MoveSpeedPct;
            return 1 + pct / 100f;
        }

        /// <summary>
        /// 1 + 0.3 % per Dex point + the items' atkspeed_pct, as a fraction (1 = normal speed).
        /// </summary>
        public float GetAttackSpeedFactor()
        {
            return 1 + GetCurrentStats().Dex * AttackSpeedFactorPerDex
                + GetItemsBonus(XQConsts.EquipmentAffixesTypes.atkspeed_pct) / 100f;
        }

        /// <summary>
        /// The share of damage dealt that turns into life (the items' lifeleech %).
        /// </summary>
        public float GetLifeLeechFactor()
        {
            return GetItemsBonus(XQConsts.EquipmentAffixesTypes.lifeleech) / 100f;
        }

        /// <summary>
        /// The share of damage dealt that turns into mana (the items' manaleech %).
        /// </summary>
        public float GetManaLeechFactor()
        {
            return GetItemsBonus(XQConsts.EquipmentAffixesTypes.manaleech) / 100f;
        }

        /// <summary>
        /// The factor on gold found: 1 + the items' gold_pct.
        /// </summary>
        public float GetCurrentGoldFactor()
        {
            return 1 + GetItemsBonus(XQConsts.EquipmentAffixesTypes.gold_pct) / 100f;
        }

        /// <summary>
        /// The extra luck on drops (the items' luck_pct as a fraction), added to a base of 1 by
        /// whoever uses it.
        /// </summary>
        public float GetCurrentLuckFactor()
        {
            return GetItemsBonus(XQConsts.EquipmentAffixesTypes.luck_pct) / 100f;
        }

        /// <summary>
        /// Rounds halves up (12.5 gives 13), as the sheet's "0" formats do.
        /// </summary>
        private static int RoundToInt(float value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The sum of one kind of bonus over the equipped items: their own bonuses and their gems.
        /// </summary>
        private int GetItemsBonus(XQConsts.EquipmentAffixesTypes type)
        {
            int total = 0;
            foreach (GameCardEquipment item in EquipmentSlots.Items.Values)
            {
                foreach (EquipmentAffix affix in item.Affixes)
                    if (affix.Type == type)
                        total += affix.Value;
                foreach (EquipmentAffix affix in item.Suffixes)
                    if (affix.Type == type)
                        total += affix.Value;
            }
            return total;
        }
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
