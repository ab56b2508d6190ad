using System.Collections.Generic;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// A spell card at a level: its cost, cooldown, animation and effects, filled by
    /// GameCardSpellHelper from its type.
    /// </summary>
    public class GameCardSpell
    {
        public enum EffectTriggers { OnCast, OnHitTarget, OnEnemyKilled, OnRemoved }
        public enum EffectTypes { None, DirectDamage, DamagePerSecond, DamageFactor, DefenseFactor, SpeedFactor, AbsorbDamage, Charge, Freeze, Stun, RestoreHP, IncreaseLifeRegenPct, IncreaseManaRegenPct, MultiArrows, ReturnMeleeDamage, Summon, SummonAllyTimed }
        public enum ParticlePositions { Feet, MiddleRandom, TopOfHead }
        public enum ProjectilePositions { Ground, GroundFollowHero }
        public enum SpellAreas { Single, AoE, Line }
        public enum SpellLengths { Immediate, OverTime }
        public enum SpellTargets { Self, Enemy, Ally, Passive }

        public XQConsts.SpellCardTypes SpellType;
        public XQConsts.SpellCategories SpellCategory;
        public int SpellLevel;
        public int MaxSpellLevel;
        public int MinHeroLevel;
        public int TreeCol;
        public int TreeRow;
        public string Name;
        public string Description;
        public string NextLevelDescription;
        public string CasterAnimation;
        public float CasterAnimationTargetLength;
        public float CasterEffectsDelayFactor;
        public string CastCameraShake;
        public List<GameCardSpellParticle> CasterEffects = new List<GameCardSpellParticle>();
        public string SfxImmediate;
        public string SfxCast;
        public int MagicCost;
        public float CooldownTime;
        public SpellTargets AITarget;
        public float AIDistance;
        public bool IgnoreDependency;
        public bool IsPassive;
        public bool IsToggle;
        public string ToggleGroup;
        public ProjectileStats ProjectileStats = new ProjectileStats();
        public List<GameCardSpellEffect> Effects = new List<GameCardSpellEffect>();

        /// <summary>
        /// The language handed to InitSpellNameAndDescription: the game's texts are English (the
        /// helper does not read it).
        /// </summary>
        private const string TextLanguage = "en";

        /// <summary>
        /// A level-1 card of the type, with its stats, effects, name and texts filled in.
        /// </summary>
        public GameCardSpell(XQConsts.SpellCardTypes spellType)
        {
            this.SpellType = spellType;
            this.SpellLevel = 1;
            GameCardSpellHelper.InitSpell(this);
            GameCardSpellHelper.InitSpellNameAndDescription(this, TextLanguage);
        }
    }

    /// <summary>
    /// One effect of a spell: when it triggers, whom it reaches, what it does and for how long.
    /// </summary>
    public class GameCardSpellEffect
    {
        public GameCardSpell.EffectTriggers EffectTrigger;
        public GameCardSpell.SpellTargets Target;
        public GameCardSpell.SpellAreas Area;
        public GameCardSpell.SpellLengths Length;
        public GameCardSpell.EffectTypes EffectType;
        public float Value;
        public float ValuePerLevel;
        public float LengthTime;
        public float LengthTimePerLevel;
        public float Distance;
        public float DistancePerLevel;
        public int TargetsCount;
        public int TargetsCountPerLevel;
        public float ReApplyAfterTime;
        public bool ResetTimeIfExists;
        public bool WakeUpTargets;
        public bool PlayImpactSfx;
        public List<GameCardSpellParticle> TargetEffects = new List<GameCardSpellParticle>();
        public float TargetEffectsDelayFactor;
        public string TargetCameraShake;
        public XQConsts.SpellSpecialEffects SpecialEffect;
        public float SpecialEffectValue;
        public XQConsts.AllyTypes SummonAllyType;
        public XQConsts.EnemiesTypes SummonEnemyType;
        public int SummonCreaturesCount;
        public List<XQConsts.EquipSubCategories> FilterWeaponCategories = new List<XQConsts.EquipSubCategories>();

        /// <summary>
        /// The targets this effect has already hit, each once.
        /// </summary>
        private readonly List<GameObject> hitTargets = new List<GameObject>();

        /// <summary>
        /// Records a target the effect has hit; a target hit again is not counted twice.
        /// </summary>
        public void AddHitTarget(GameObject target)
        {
            if (!this.hitTargets.Contains(target))
            {
                this.hitTargets.Add(target);
            }
        }

        /// <summary>
        /// The number of targets the effect has already hit.
        /// </summary>
        public int HitTargetsCount()
        {
            return this.hitTargets.Count;
        }
    }

    /// <summary>
    /// A particle effect shown by a spell, where it appears, and whether it follows the target it
    /// is shown on.
    /// </summary>
    public class GameCardSpellParticle
    {
        public string ParticleName;
        public bool FollowTarget;
        public GameCardSpell.ParticlePositions Position;

        public GameCardSpellParticle(string particleName, bool followTarget, GameCardSpell.ParticlePositions position)
        {
            this.ParticleName = particleName;
            this.FollowTarget = followTarget;
            this.Position = position;
        }
    }
}
