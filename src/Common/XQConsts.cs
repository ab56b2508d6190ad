namespace Zenvodor.XQuestARPG1.Common.XQConsts
{
    // The game's constants. This is a namespace rather than a class, so that files can both write
    // "XQConsts.QuestTypes" (through the project's XQConsts alias) and import it with a using line.

    public enum AllyTypes { default_knight, barbarian1, wizard1, paladin1, thief1, shaman1, dwarf1, baron_daughter, baron_soldier, templar1, evo_fire_demon, evo_ice_demon }

    public enum EnemiesTypes { spider, goblin, troll, troll_giant, zombie, zombie_leader, skeleton, ghoul, wraith, white_ghost, insect, lizard, lizard_leader, orc, ogre, fat_ogre, cyclop, cyclop_leader, centaur, ratkin, ratkin_leader, pighead, pangolin, beasts, demon_dark, demon_dog, hellrot, poison_claw, poison_trap, spider1_giant, spider2_arachnid, spider3_mutant, spider4_alien, parazite_fat, parazite_hunter, parazite_juggernaut, parazite_slider, parazite_slug, parazite_soldier, parazite_spider, rain_leader_giant, rain_leader_warrior, rain_mage, rain_soldier, merc_evil_priest, merc_fallen_angel, merc_golem1, merc_golem2, merc_golem3, merc_golem4, merc_knight, boss_arachnya, boss_axemaster, boss_demongod, boss_destroyer, boss_dragon, boss_fire_demon, boss_leviathan, boss_reptil, boss_twinsdemon }

    public enum EnemiesVariants { strong, archer, wizard, fat }

    /// <summary>
    /// A_Default is the hero's starting weapon: it sits in the weapon slot and can't be unequipped.
    /// </summary>
    public enum EquipCategories { A_Default, Weapon, Armor, Helmet, Shield, Boots, Gloves, Ring, Amulet }

    public enum EquipRarities { A_Common, B_Uncommon, C_Rare, D_Heroic, E_Legendary, F_Unique }

    public enum EquipSubCategories { None, Sword, SwordTH, Axe, AxeTH, Mace, MaceTH, Staff, StaffTH, Bow }

    public enum EquipSlots { Weapon, Armor, Helmet, Shield, Boots, Gloves, Ring, Amulet }

    public enum EquipmentAffixesTypes { dmg_pct, dmgV_pct, firedmgV_pct, icedmgV_pct, lightdmgV_pct, poisondmgV_pct, armor_pct, manaV, lifeV, strengthV, dexV, intV, conV, crit_pct, dodge_pct, atkspeed_pct, liferegen_pct, manaregen_pct, lifeleech, manaleech, movspeed_pct, luck_pct, gold_pct, redmagic_cooldown_pct, redpoisonlength, durability_pct, indistruct, splash_pct, stun_pct }

    public enum ItemCardTypes { None, QuestWoodLog, QuestHorn, QuestLever, QuestMap, QuestRubyRing, QuestEmeraldNecklace, QuestSpellBook, QuestWayStonePiece }

    public enum ProjectileSpecials { None, Area, Cone, Line }

    public enum QuestTaskTypes { Standard, Counter, TimeLimit }

    public enum QuestTypes { Primary, Side, Fight, Mercenary, HorseRiding }

    public enum SpellCardTypes
    {
        // Player spells, by tree
        ChargedHit, Berserker, Frenzy, Stomp, BladeGuard, BattleCry,
        Fireball, Firestorm, GlowingBoulder, FireDemon, IcyBarrier, Blizzard, FrostNova, LightningStrike, ElectricTornado,
        Healing, ProtectiveShield, Restoration, SpeedBlessing, IceProtector, ThornsAura,
        Multishot, ArrowRain, ExplodingArrows, FreezingArrows, ThunderArrows, CursedArrows,
        SwordMaster, AxeMaster, MaceMaster, BowMaster, StaffMaster,
        // Allies' and enemies' spells
        AllyFirePillar, AllyHealing, AllyLifeRestoration, AllyShadowPillar,
        EnemyStdBreathAoE, EnemyStdCharge, EnemyStdChargedHit, EnemyStdCleaveAttack, EnemyStdDamageAoE, EnemyStdSlowAoE, EnemyStdStompAoE, EnemyStdSummonSkeletons, EnemyStdSummonSpiders
    }

    public enum SpellCategories { wrath, elemental, holy, ranger, masteries, enemy }

    public enum SpellSpecialEffects { None, Bounce, Unstoppable }

    public enum TaskSpecials { None, TeleportDisabled }

    public enum SlotSaveTypes { NewAct, GameHireAllies }

    /// <summary>
    /// What completing an act pays, kept for the act complete screen.
    /// </summary>
    public class TaskCompletedResult
    {
        public int ActRewardGold;
        public int ActRewardArcanes;
        public int ActRewardXP;
        public int CompletedActNumber;
    }
}
