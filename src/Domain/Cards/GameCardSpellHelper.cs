/*
 * Builds each spell card's combat data and its display text from the card's SpellType. InitSpell
 * writes a GameCardSpell's stats and appends an ordered list of GameCardSpellEffect entries whose
 * values are already computed for the current SpellLevel. InitSpellNameAndDescription then writes
 * the name and text templates and expands each {index.code.format} token through
 * PrepareSpellDescription and ParseSpellCode, which read those effects by position. InitSpell must
 * therefore run first, and the order in which a case adds its effects is part of what its text
 * refers to. GetSpellsByCategory returns fresh spells per player category, and ApplyBounceEffect
 * shrinks an effect's Value in place.
 */
using Zenvodor.XQuestARPG1.Common;
using System.Collections.Generic;
using UnityEngine;

using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Domain.Cards {

	/// <summary>
	/// All members are static. The two public initialisers write their results into the
	/// GameCardSpell passed in, the private parsing helpers return strings, GetSpellsByCategory
	/// returns a new list, and ApplyBounceEffect changes the effect it receives.
	/// </summary>
	public class GameCardSpellHelper
	{

		private static Dictionary<string, int> LoadedImageIDs;

		/// <summary>
		/// Picks a case from spell.SpellType and uses spell.SpellLevel in the level formulas, so
		/// SpellLevel must be set before this call. Every level term is multiplied by (SpellLevel -
		/// 1), so level 1 gives each formula its base value. The case sets scalar fields and
		/// appends to CasterEffects, Effects and TargetEffects, so calling it twice on one spell
		/// adds a second copy of each effect after the first. A SpellType with no case leaves the
		/// spell untouched because the switch has no default.
		/// </summary>
		public static void InitSpell(GameCardSpell spell)
		{
			// Scratch references reused by every case. Each case assigns them new
			// GameCardSpellEffect instances before adding them, so no effect object is shared
			// between two spells or between the two slots.
			GameCardSpellEffect effect = null;
			GameCardSpellEffect effect2 = null;

			// Cases are grouped by category. On a spell whose Effects list starts empty, the order
			// of the Effects.Add calls fixes the index that the description tokens use. Every case
			// that adds both adds effect first, so effect is index 0 and effect2 is index 1;
			// swapping the two Add calls would swap what {0.V} and {1.V} print.
			switch (spell.SpellType) {
			// ============================ WRATH ==============================
			// ChargedHit
			case XQConsts.SpellCardTypes.ChargedHit:
				spell.SpellCategory = XQConsts.SpellCategories.wrath;
				spell.MaxSpellLevel = 10;
				// Hero level needed for this spell level: 1 at level 1, 4 at level 2, 28 at level
				// 10. The expression is already an int, so Convert.ToInt32 only passes it through.
				spell.MinHeroLevel = System.Convert.ToInt32(1 + (3 * (spell.SpellLevel - 1)));
				// Column and row of the card inside its category's tree. Numbering starts again at
				// column 1, row 1 in every category, so a position is unique only together with
				// SpellCategory.
				spell.TreeCol = 1;
				spell.TreeRow = 1;
				spell.CasterAnimation = "GroundJump1";
				spell.CasterAnimationTargetLength = 1.2f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "L";
				spell.CasterEffects.Add(new GameCardSpellParticle("LightPillarBlast", false, GameCardSpell.ParticlePositions.Feet));
				// The line-shaped projectile only carries the spell. The damage is in effect2,
				// which fires on OnHitTarget rather than on cast.
				spell.ProjectileStats.ProjectileType = "LineCleaveLight";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Line;
				spell.ProjectileStats.ProjectileSize = 15.0f;
				spell.ProjectileStats.ProjectileLifetime = 0.5f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.GroundFollowHero;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = "StrongAttack*";
				spell.SfxCast = "Thunder1";
				// The wrath spells keep a flat MagicCost and CooldownTime at every level. Only
				// damage, duration and MinHeroLevel scale with SpellLevel.
				spell.MagicCost = 60;
				spell.CooldownTime = 15.0f;
				// AITarget and AIDistance are set apart from the effects' own Target. Here the AI
				// setting names an enemy at distance 4, while the first effect targets Self.
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 4;

				// --------- Casting the Charged Hit
				effect = new GameCardSpellEffect();
				// Index 0 changes no stat (EffectType None). It gives the cast its own OnCast
				// record with WakeUpTargets set, while the damage waits for a hit in index 1,
				// which is the one the description's {1.V} reads.
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
                effect.Area = GameCardSpell.SpellAreas.Single;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Hit the mob!
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage at the current level: 50 at level 1, 110 at level 4 (50 + 20 * 3).
				// ValuePerLevel repeats the step of 20 so the next-level text can print it without
				// recomputing. Keep the two equal when tuning, or the text will disagree with the
				// real gain.
				effect2.Value = 50 + (20 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 20;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				// Same Unstoppable plus ReApplyAfterTime pairing as the area hits of BladeGuard,
				// Blizzard and ArrowRain further down. Only the interval differs: 10 here, 1 for
				// BladeGuard and Blizzard, 1.5 for ArrowRain.
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 10;
				spell.Effects.Add(effect2);

				break;   // ChargedHit

			// Berserker
			case XQConsts.SpellCardTypes.Berserker:
				spell.SpellCategory = XQConsts.SpellCategories.wrath;
				spell.MaxSpellLevel = 10;
				// Hero level 6 at spell level 1, 33 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(6 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Anger3";
				spell.CasterAnimationTargetLength = 0.8f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CasterEffects.Add(new GameCardSpellParticle("BloodBlessing", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "Shout*";
				spell.SfxCast = string.Empty;
				spell.MagicCost = 55;
				spell.CooldownTime = 30.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// --------- Cast the Berserker spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
                effect.Area = GameCardSpell.SpellAreas.Single;
				// Card spells have length determined by effect!
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
                effect.Length = GameCardSpell.SpellLengths.OverTime;
				// Flat 15 seconds, since LengthTimePerLevel is 0, so the text's {0.T} prints 15 at
				// every level.
				effect.LengthTime = 15.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.DamageFactor;
				// Damage bonus as a fraction: 0.30 at level 1, 0.50 at level 5. The description
				// prints it with {0.V.0%}, and the '0%' format multiplies by 100, so 0.5 reads as
				// 50%.
				effect.Value = 0.3f + (0.05f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.05f;
                effect.TargetEffects.Add(new GameCardSpellParticle("BuffBerserk", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect.TargetEffectsDelayFactor = 0.6f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Reduce Armor
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect2.Target = GameCardSpell.SpellTargets.Self;
                effect2.Area = GameCardSpell.SpellAreas.Single;
				// Card spells have length determined by effect!
				effect2.Distance = 0;
				effect2.DistancePerLevel = 0;
                effect2.Length = GameCardSpell.SpellLengths.OverTime;
				// Kept equal to the first effect's 15 seconds. The description prints only {0.T},
				// so a different duration here would not appear in the text.
				effect2.LengthTime = 15.0f;
				effect2.LengthTimePerLevel = 0.0f;
				effect2.EffectType = GameCardSpell.EffectTypes.DefenseFactor;
				// Armor change mirrors the damage bonus with the opposite sign: -0.30 at level 1,
				// -0.50 at level 5. ParseSpellCode takes the absolute value for V and VPL, so the
				// text reads 'decreasing your armor by 50%', and the wording supplies the minus.
				effect2.Value = -0.3f + (-0.05f * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = -0.05f;
				spell.Effects.Add(effect2);

				break;  // Berserker

			// Frenzy
			case XQConsts.SpellCardTypes.Frenzy:
				spell.SpellCategory = XQConsts.SpellCategories.wrath;
				// Passive spell with no cost, no cooldown and no caster animation set. Its only
				// effect fires OnEnemyKilled instead of OnCast and targets Passive.
				spell.IsPassive = true;
				spell.MaxSpellLevel = 10;
				// Hero level 12 at spell level 1, 48 at level 10, with a step of 4 instead of 3.
				spell.MinHeroLevel = System.Convert.ToInt32(12 + (4 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 3;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 0.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// --------- Cast the Frenzy spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnEnemyKilled;
				effect.Target = GameCardSpell.SpellTargets.Passive;
                effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
                effect.Length = GameCardSpell.SpellLengths.OverTime;
				// Each trigger grants 3 seconds, and that duration does not grow with level.
				effect.LengthTime = 3.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.SpeedFactor;
				// Speed bonus 0.20 at level 1, 0.65 at level 10, shown through {0.V.0%} as 20% to
				// 65%.
				effect.Value = 0.2f + (0.05f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.05f;
                effect.TargetEffects.Add(new GameCardSpellParticle("FrenzyEffect", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect.TargetEffectsDelayFactor = 0.5f;
				spell.Effects.Add(effect);

				break;   // Frenzy

			// Stomp
			case XQConsts.SpellCardTypes.Stomp:
				spell.SpellCategory = XQConsts.SpellCategories.wrath;
				spell.MaxSpellLevel = 10;
				// Same hero-level curve as ChargedHit. The two share a row and differ only by
				// TreeCol.
				spell.MinHeroLevel = System.Convert.ToInt32(1 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 1;
				spell.CasterAnimation = "StaffEarthquake";
				spell.CasterAnimationTargetLength = 0.5f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CastCameraShake = "L";
				spell.CasterEffects.Add(new GameCardSpellParticle("GroundImpact", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "AngryShort1*";
				spell.SfxCast = "Stun";
				spell.MagicCost = 50;
				spell.CooldownTime = 15.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 4;

				// --------- Damage nearby enemies
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				// Both Stomp effects use Distance 4, so every enemy inside the damage radius is
				// also inside the stun radius.
				effect.Distance = 4;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage 10 at level 1, 145 at level 10 (10 + 15 * 9).
				effect.Value = 10 + (15 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 15;
				effect.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetEffectsDelayFactor = 0.3f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Stun nearby enemies
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.AoE;
				effect2.Distance = 4;
				effect2.DistancePerLevel = 0;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
				// Stun length 2.5 seconds at level 1, 3.0 at level 6. The sum is float arithmetic,
				// so values such as 2.8 may carry a tiny error, which the '0.#' format used for T
				// in the text rounds away.
				effect2.LengthTime = 2.5f + (0.1f * (spell.SpellLevel - 1));
				effect2.LengthTimePerLevel = 0.1f;
				effect2.EffectType = GameCardSpell.EffectTypes.Stun;
				effect2.TargetEffects.Add(new GameCardSpellParticle("Stun", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect2.TargetEffectsDelayFactor = 0.3f;
				effect2.WakeUpTargets = true;
				spell.Effects.Add(effect2);

				break;   // Stomp

			// BladeGuard
			case XQConsts.SpellCardTypes.BladeGuard:
				spell.SpellCategory = XQConsts.SpellCategories.wrath;
				spell.MaxSpellLevel = 10;
				// Hero level 5 at spell level 1, 32 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(5 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Buff02";
				spell.CasterAnimationTargetLength = 0.8f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("LightMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaSpinningSword";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 4.8f;
				// Lifetime of the spinning-blade area in seconds. The description prints it
				// through {0.PL}, which reads ProjectileStats directly, so changing it here
				// changes the text as well.
				spell.ProjectileStats.ProjectileLifetime = 5f;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = "Angry1*";
				spell.SfxCast = "SpellLight";
				spell.MagicCost = 65;
				spell.CooldownTime = 25.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 6;

				// --------- Cast spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				// Index 0 is only a cast marker (EffectType None). It must stay first because the
				// text reads the blade damage as {1.V}.
				spell.Effects.Add(effect);

				// --------- Blade hit
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Blade damage 25 at level 1, 115 at level 10.
				effect2.Value = 25 + (10 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 10;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				// Interval of 1, against 10 for ChargedHit, so a target inside the lasting area
				// can be hit again much sooner.
				effect2.ReApplyAfterTime = 1;
				spell.Effects.Add(effect2);

				break;   // BladeGuard

			// BattleCry
			case XQConsts.SpellCardTypes.BattleCry:
				spell.SpellCategory = XQConsts.SpellCategories.wrath;
				spell.MaxSpellLevel = 10;
				// Hero level 14 at spell level 1, 50 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(14 + (4 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 3;
				spell.CasterAnimation = "Ground1";
				spell.CasterAnimationTargetLength = 0.8f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CastCameraShake = "L";
				spell.CasterEffects.Add(new GameCardSpellParticle("SpinningShadow", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "Angry2*";
				spell.SfxCast = "Debuff1";
				spell.MagicCost = 80;
				spell.CooldownTime = 45.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 7;

				// --------- Reduce enemies damage
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				// Both BattleCry effects use radius 8 and last 6 seconds, so the damage and armor
				// reductions start and end together on the same enemies.
				effect.Distance = 8;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				effect.LengthTime = 6.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.DamageFactor;
				// Damage reduction -0.25 at level 1, -0.45 at level 5. The absolute value is
				// printed as 25% and 45%.
				effect.Value = -0.25f + (-0.05f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = -0.05f;
				effect.TargetEffects.Add(new GameCardSpellParticle("DebuffDefense", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect.TargetEffectsDelayFactor = 0.4f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Reduce enemies armor
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.AoE;
				effect2.Distance = 8;
				effect2.DistancePerLevel = 0;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
				effect2.LengthTime = 6.0f;
				effect2.LengthTimePerLevel = 0.0f;
				effect2.EffectType = GameCardSpell.EffectTypes.DefenseFactor;
				// Same formula as the damage reduction, so both penalties match at every level and
				// the text's two numbers are always equal.
				effect2.Value = -0.25f + (-0.05f * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = -0.05f;
				spell.Effects.Add(effect2);

				break;   // BattleCry

			// ============================ ELETEMTAL  ==============================
			case XQConsts.SpellCardTypes.Fireball:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// The 2.0f literal makes this sum a float, so Convert.ToInt32 rounds it. Every
				// level gives a whole number (1, 3, ... 19), so the rounding never changes the
				// result.
				spell.MinHeroLevel = System.Convert.ToInt32(1 + (2.0f * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 1;
				spell.CasterAnimation = "HandCast1";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.ProjectileStats.ProjectileType = "ProjectileSpellFireball";
				spell.ProjectileStats.ProjectileSpeed = 1.0f;
				spell.ProjectileStats.ProjectileLifetime = 2.5f;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 0f, 0.5f);
				spell.SfxImmediate = "AngryShort2*";
				spell.SfxCast = string.Empty;
				// Unlike the wrath spells, the elemental, holy and ranger spells scale MagicCost
				// with level: here 20 at level 1, 47 at level 10.
				spell.MagicCost = System.Convert.ToInt32(20 + (3 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 1.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 8;

				// --------- Hit the mob!
				effect = new GameCardSpellEffect();
				// Direct hit on the target the fireball reaches. effect2 below fires on the same
				// trigger and adds splash damage around it.
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Custom length for effect
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Main-target damage 25 at level 1, 115 at level 10, printed by {0.V}.
				effect.Value = 25 + (10 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 10;
				effect.TargetEffects.Add(new GameCardSpellParticle("FireballExplosion", false, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetCameraShake = "L";
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Fireball explosion splash damage
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.AoE;
				// Splash radius 2.5. Damage is 6 at level 1 and 42 at level 10, printed by {1.V}.
				effect2.Distance = 2.5f;
				effect2.DistancePerLevel = 0;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				effect2.Value = 6 + (4 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 4;
				effect2.TargetEffects.Add(new GameCardSpellParticle("FireballExplosionSmall", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				spell.Effects.Add(effect2);

				break;  // Fireball

			case XQConsts.SpellCardTypes.Firestorm:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// Hero level 2 at spell level 1, 20 at level 10; same float-then-round pattern as
				// Fireball.
				spell.MinHeroLevel = System.Convert.ToInt32(2 + (2.0f * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Ground1";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.4f;
				spell.CastCameraShake = "L";
				spell.CasterEffects.Add(new GameCardSpellParticle("Firestorm", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "Angry4*";
				spell.SfxCast = "Firestorm";
				// Cost 60 at level 1, 105 at level 10.
				spell.MagicCost = System.Convert.ToInt32(60 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 10.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 8;

				// --------- Main damage effect
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				// Large AoE radius of 13 with a single effect at index 0, so the text uses {0.V}.
				effect.Distance = 13f;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage 30 at level 1, 165 at level 10.
				effect.Value = 30 + (15 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 15;
				effect.TargetEffects.Add(new GameCardSpellParticle("FireballExplosion", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetEffectsDelayFactor = 0.65f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;  // Firestorm

			case XQConsts.SpellCardTypes.GlowingBoulder:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// Hero level 8 at spell level 1, 35 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(8 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 3;
				spell.CasterAnimation = "HandCast3";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "L";
				spell.ProjectileStats.ProjectileType = "ProjectileSpellFireBoulder";
				spell.ProjectileStats.ProjectileSize = 0.8f;
				spell.ProjectileStats.ProjectileSpeed = 0.6f;
				spell.ProjectileStats.ProjectileLifetime = 5.0f;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0, -0.3f, 0.8f);
				spell.SfxImmediate = "Angry3*";
				spell.SfxCast = "FireBoulder";
				// Cost 100 at level 1, 190 at level 10.
				spell.MagicCost = System.Convert.ToInt32(100 + (10 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 15.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 16;

				// --------- Hit the mob!
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Custom length for effect
				effect.Distance = 0f;
				effect.DistancePerLevel = 0f;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage 60 at level 1, 330 at level 10.
				effect.Value = 60 + (30 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 30;
				effect.TargetEffects.Add(new GameCardSpellParticle("FireballExplosionMedium", false, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetCameraShake = "S";
				effect.WakeUpTargets = true;
				// Unstoppable with no ReApplyAfterTime set, unlike the area hits, whose interval
				// is given.
				effect.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				spell.Effects.Add(effect);

				break;  // GlowingBoulder

			case XQConsts.SpellCardTypes.FireDemon:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				spell.MinHeroLevel = System.Convert.ToInt32(13 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 4;
				spell.CasterAnimation = "Buff01";
				spell.CasterAnimationTargetLength = 1.0f;
				spell.CasterEffectsDelayFactor = 0.3f;
				spell.CastCameraShake = "L";
				spell.CasterEffects.Add(new GameCardSpellParticle("FireMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "Angry8*";
				spell.SfxCast = string.Empty;
				// Cost 95 at level 1, 185 at level 10.
				spell.MagicCost = System.Convert.ToInt32(95 + (10 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 50.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 12;
				// Summon fire demon
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Card spells have length determined by effect!
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				// The summoned ally lasts 30 seconds at every level. The count is fixed at 1 by
				// SummonCreaturesCount below.
				effect.LengthTime = 30.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.SummonAllyTimed;
				effect.SummonAllyType = XQConsts.AllyTypes.evo_fire_demon;
				effect.SummonCreaturesCount = 1;
				effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // FireDemon

			case XQConsts.SpellCardTypes.IcyBarrier:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// Hero level 2 at spell level 1, 20 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(2 + (2 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 1;
				spell.CasterAnimation = "Buff02";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("BuffWaveBlue", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaIcyWinds";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 4f;
				// ProjectileLifetime stays 15 at every level, while the armor buff's LengthTime
				// below starts at 15 and grows by 1 per level.
				spell.ProjectileStats.ProjectileLifetime = 15f;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = "Angry7*";
				spell.SfxCast = "Ice3";
				spell.MagicCost = System.Convert.ToInt32(50 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 50.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 16;

				// --------- Apply armor increase to self upon casting
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				// Armor buff duration 15 seconds at level 1, 24 at level 10.
				effect.LengthTime = 15.0f + (1.0f * (spell.SpellLevel - 1));
				effect.LengthTimePerLevel = 1.0f;
				effect.EffectType = GameCardSpell.EffectTypes.DefenseFactor;
				// Armor bonus 0.20 at level 1, 0.65 at level 10, printed as 20% to 65%.
				effect.Value = 0.20f + (0.05f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.05f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Slow hit targets
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
				// Slow duration 1.5 seconds at level 1, 6.0 at level 10; {1.TPL} prints the 0.5
				// step.
				effect2.LengthTime = 1.5f + (0.5f * (spell.SpellLevel - 1));
				effect2.LengthTimePerLevel = 0.5f;
				effect2.EffectType = GameCardSpell.EffectTypes.SpeedFactor;
				// Fixed half-speed slow with ValuePerLevel 0, so {1.V.0%} prints 50% at every
				// level.
				effect2.Value = -0.5f;
				effect2.ValuePerLevel = 0;
				effect2.TargetEffects.Add(new GameCardSpellParticle("IceSlowed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 1.6f;
				spell.Effects.Add(effect2);

				break;   // IcyBarrier

			case XQConsts.SpellCardTypes.Blizzard:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// Hero level 5 at spell level 1, 32 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(5 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Light";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("FrostMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaBlizzard8";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 8.0f;
				spell.ProjectileStats.ProjectileLifetime = 5.0f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.Ground;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 0.1f, 0f);
				spell.SfxImmediate = "Angry5*";
				spell.SfxCast = "Ice6";
				// Cost 75 at level 1, 120 at level 10.
				spell.MagicCost = System.Convert.ToInt32(75 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 25.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;

				// --------- Cast spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				// Index 0 is only a cast marker. The text reads the blizzard damage as {1.V} and
				// the area lifetime as {0.PL}.
				spell.Effects.Add(effect);

				// --------- Damage targets
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage per hit 25 at level 1, 70 at level 10.
				effect2.Value = 25 + (5 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 5;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectBlue", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 1;
				spell.Effects.Add(effect2);

				break;   // Blizzard

			case XQConsts.SpellCardTypes.FrostNova:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// Hero level 10 at spell level 1, 37 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(10 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 3;
				spell.CasterAnimation = "Ground2";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.4f;
				spell.CastCameraShake = "L";
				spell.CasterEffects.Add(new GameCardSpellParticle("FrostNova", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "Angry6*";
				spell.SfxCast = "FrostNova";
				// Cost 125 at level 1, 170 at level 10.
				spell.MagicCost = System.Convert.ToInt32(125 + (5 * (spell.SpellLevel - 1)));
				// The only case here whose CooldownTime depends on SpellLevel: 25 seconds at level
				// 1, 43 at level 10.
				spell.CooldownTime = 25.0f + (2.0f * (spell.SpellLevel - 1));
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;

				// --------- Main damage effect
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				// Damage radius 4 against a freeze radius of 6 in effect2, so enemies between 4
				// and 6 are frozen but not damaged.
				effect.Distance = 4f;
				effect.DistancePerLevel = 0f;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage 50 at level 1, 230 at level 10.
				effect.Value = 50 + (20 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 20;
				effect.TargetEffects.Add(new GameCardSpellParticle("IceExplosion", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetEffectsDelayFactor = 0.4f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Freeze targets
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.AoE;
				effect2.Distance = 6f;
				effect2.DistancePerLevel = 0f;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
				// Freeze duration 2.5 seconds at level 1, 3.4 at level 10.
				effect2.LengthTime = 2.5f + (0.1f * (spell.SpellLevel - 1));
				effect2.LengthTimePerLevel = 0.1f;
				effect2.EffectType = GameCardSpell.EffectTypes.Freeze;
				effect2.TargetEffects.Add(new GameCardSpellParticle("IceBlock", true, GameCardSpell.ParticlePositions.Feet));
				effect2.TargetEffectsDelayFactor = 0.4f;
				effect2.WakeUpTargets = true;
				spell.Effects.Add(effect2);

				break;   // FrostNova

			case XQConsts.SpellCardTypes.LightningStrike:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// Hero level 3 at spell level 1, 21 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (2 * (spell.SpellLevel - 1)));
				spell.TreeCol = 3;
				spell.TreeRow = 1;
				spell.CasterAnimation = "HandCast2";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.45f;
				spell.ProjectileStats.ProjectileType = "ProjectileSpellLightning";
				spell.ProjectileStats.ProjectileSpeed = 1.5f;
				spell.ProjectileStats.ProjectileLifetime = 2.5f;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.0f, 0.0f, 0.0f);
				spell.SfxImmediate = "AngryShort1*";
				spell.SfxCast = string.Empty;
				spell.MagicCost = System.Convert.ToInt32(35 + (3 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 4.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;
				// --------- Hit the mob!
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Number of targets 3 at level 1, 12 at level 10. The text prints it through {0.G}
				// and the step through {0.GPL}.
				effect.TargetsCount = System.Convert.ToInt32(3 + (1 * (spell.SpellLevel - 1)));
				effect.TargetsCountPerLevel = 1;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage 30 at level 1, 75 at level 10. This is the starting value;
				// ApplyBounceEffect below is the helper that lowers an effect's Value as more
				// targets are hit.
				effect.Value = 30 + (5 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 5;
				effect.TargetEffects.Add(new GameCardSpellParticle("LightningExplosion", false, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetCameraShake = "S";
				effect.WakeUpTargets = true;
				effect.SpecialEffect = XQConsts.SpellSpecialEffects.Bounce;
				// Bounce value of 6, against 4 for ThunderArrows.
				effect.SpecialEffectValue = 6.0f;
				spell.Effects.Add(effect);

				break;   // LightningStrike

			case XQConsts.SpellCardTypes.ElectricTornado:
                spell.SpellCategory = XQConsts.SpellCategories.elemental;
                spell.MaxSpellLevel = 10;
				// Hero level 8 at spell level 1, 35 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(8 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 3;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Buff03";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.4f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("LightMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaTornado";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 3.5f;
				// Tornado lifetime of 6 seconds, printed by {0.PL}.
				spell.ProjectileStats.ProjectileLifetime = 6f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.Ground;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0, 0.1f, 0.7f);
				spell.SfxImmediate = "Angry9*";
				spell.SfxCast = "Thunder6";
				spell.MagicCost = System.Convert.ToInt32(90 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 25.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;

				// --------- Cast spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Lightning hit
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage per hit 55 at level 1, 325 at level 10.
				effect2.Value = 55 + (30 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 30;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectWhite", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 2;
				spell.Effects.Add(effect2);

				break;   // ElectricTornado

			// ============================ HOLY  ==============================
			case XQConsts.SpellCardTypes.Healing:
                spell.SpellCategory = XQConsts.SpellCategories.holy;
                spell.MaxSpellLevel = 10;
				// Hero level 1 at spell level 1, 28 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(1 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 1;
				spell.CasterAnimation = "Buff01";
				spell.CasterAnimationTargetLength = 0.5f;
				spell.SfxImmediate = "AngryShort2*";
				spell.SfxCast = "Heal";
				spell.MagicCost = System.Convert.ToInt32(40 + (10 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 15.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Self;
				// The AI setting names Self at distance 0, while the heal itself reaches allies
				// within radius 8.
				spell.AIDistance = 0;

				// --------- Heal hero
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Ally;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 8;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.RestoreHP;
				// HP restored 40 at level 1, 310 at level 10.
				effect.Value = 40 + (30 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 30;
                effect.TargetEffects.Add(new GameCardSpellParticle("Healing", true, GameCardSpell.ParticlePositions.Feet));
                effect.TargetEffectsDelayFactor = 0.15f;
				spell.Effects.Add(effect);

				break;   // Healing

			case XQConsts.SpellCardTypes.ProtectiveShield:
                spell.SpellCategory = XQConsts.SpellCategories.holy;
                spell.MaxSpellLevel = 10;
				// Hero level 5 at spell level 1, 32 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(5 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Buff02";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CasterEffects.Add(new GameCardSpellParticle("EarthMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "Angry2*";
				spell.SfxCast = "Shield1";
				spell.MagicCost = System.Convert.ToInt32(60 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 25.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// --------- Main absorb effect
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Card spells have length determined by effect!
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
                effect.Length = GameCardSpell.SpellLengths.OverTime;
				effect.LengthTime = 5.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.AbsorbDamage;
				// Absorb amount 50 at level 1, 140 at level 10, over a fixed 5 seconds.
				effect.Value = 50 + (10 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 10;
                effect.TargetEffects.Add(new GameCardSpellParticle("EarthShield", true, GameCardSpell.ParticlePositions.Feet));
                effect.TargetEffectsDelayFactor = 0.2f;
				effect.ResetTimeIfExists = true;
				spell.Effects.Add(effect);

				// --------- Explode when expires
				effect2 = new GameCardSpellEffect();
				// The only OnRemoved trigger in this switch. It sits at index 1, so the text's
				// {1.V} reads this explosion's damage.
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnRemoved;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;// AoE
				effect2.Area = GameCardSpell.SpellAreas.AoE;
				effect2.Distance = 2.5f;
				effect2.DistancePerLevel = 0;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Explosion damage 6 at level 1, 42 at level 10, within radius 2.5.
				effect2.Value = 6 + (4 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 4;
				effect2.TargetEffects.Add(new GameCardSpellParticle("LifeExplosionSmall", false, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				spell.Effects.Add(effect2);

				break;   // ProtectiveShield

			case XQConsts.SpellCardTypes.Restoration:
                spell.SpellCategory = XQConsts.SpellCategories.holy;
                spell.MaxSpellLevel = 10;
				// Hero level 7 at spell level 1, 34 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(7 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 3;
				spell.CasterAnimation = "Light";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.3f;
				spell.CasterEffects.Add(new GameCardSpellParticle("LifeManaEnchant", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "AngryShort1*";
				spell.SfxCast = "Restoration";
				// Cost 105 at level 1, 195 at level 10.
				spell.MagicCost = System.Convert.ToInt32(105 + (10 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 45.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Self;
				spell.AIDistance = 0;

				// --------- Effect: Increase life regen
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length= GameCardSpell.SpellLengths.OverTime;
                effect.LengthTime = 20.0f;
                effect.LengthTimePerLevel = 0.0f;
                effect.EffectType = GameCardSpell.EffectTypes.IncreaseLifeRegenPct;
                // Regeneration increase in whole percent: 200 at level 1, 650 at level 10. The
                // text uses {0.V} with a literal '%' instead of the '0%' format, which would
                // multiply by 100 again.
                effect.Value = 200 + (50 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 50;
                effect.TargetEffects.Add(new GameCardSpellParticle("LifeEffect", true, GameCardSpell.ParticlePositions.MiddleRandom));
                effect.TargetEffectsDelayFactor = 0.6f;
				effect.ResetTimeIfExists = true;

				spell.Effects.Add(effect);

				// --------- Effect: Increase mana regen
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect2.Target = GameCardSpell.SpellTargets.Self;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
                effect2.LengthTime = 20.0f;
                effect2.LengthTimePerLevel = 0.0f;
                effect2.EffectType = GameCardSpell.EffectTypes.IncreaseManaRegenPct;
                // Same values as the life effect. The description prints only index 0, so a
                // different mana value would not show in the text.
                effect2.Value = 200 + (50 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 50;
                effect2.TargetEffects.Add(new GameCardSpellParticle("ManaEffect", true, GameCardSpell.ParticlePositions.MiddleRandom));
                effect2.TargetEffectsDelayFactor = 0.6f;
				effect2.ResetTimeIfExists = true;

				spell.Effects.Add(effect2);

				break;   // Restoration

			case XQConsts.SpellCardTypes.SpeedBlessing:
                spell.SpellCategory = XQConsts.SpellCategories.holy;
                spell.MaxSpellLevel = 10;
				// Hero level 2 at spell level 1, 29 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(2 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 1;
				spell.CasterAnimation = "Buff02";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CasterEffects.Add(new GameCardSpellParticle("BuffSpeed", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "AngryShort3*";
				spell.SfxCast = "SpeedBlessing";
				spell.MagicCost = System.Convert.ToInt32(40 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 40.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Ally;
				spell.AIDistance = 15;

				// --------- Cast Speed Blessing
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Ally;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 6;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				// Duration 15 seconds at level 1, 19.5 at level 10.
				effect.LengthTime = 15.0f + (0.5f * (spell.SpellLevel - 1));
				effect.LengthTimePerLevel = 0.5f;
				effect.EffectType = GameCardSpell.EffectTypes.SpeedFactor;
				// Speed bonus 0.20 at level 1, 0.56 at level 10, printed as 20% to 56%.
				effect.Value = 0.2f + (0.04f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.04f;
				effect.TargetEffects.Add(new GameCardSpellParticle("BuffSpeedEffect", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect.TargetEffectsDelayFactor = 0.2f;
				effect.ResetTimeIfExists = true;
				spell.Effects.Add(effect);

				break;   // SpeedBlessing

			case XQConsts.SpellCardTypes.IceProtector:
                spell.SpellCategory = XQConsts.SpellCategories.holy;
                spell.MaxSpellLevel = 10;
				// Hero level 7 at spell level 1, 34 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(7 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Buff01";
				spell.CasterAnimationTargetLength = 1f;
				spell.CasterEffectsDelayFactor = 0.3f;
				spell.CastCameraShake = "L";
				spell.CasterEffects.Add(new GameCardSpellParticle("FrostMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "Angry8*";
				spell.SfxCast = string.Empty;
				spell.MagicCost = System.Convert.ToInt32(100 + (10 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 50.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// --------- Summon ice golem
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Card spells have length determined by effect!
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				// Same 30-second single summon as FireDemon; only the ally type differs.
				effect.LengthTime = 30.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.SummonAllyTimed;
				effect.SummonAllyType = XQConsts.AllyTypes.evo_ice_demon;
				effect.SummonCreaturesCount = 1;
				effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // IceProtector

			case XQConsts.SpellCardTypes.ThornsAura:
                spell.SpellCategory = XQConsts.SpellCategories.holy;
                spell.MaxSpellLevel = 10;
				// Hero level 13 at spell level 1, 40 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(13 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 3;
				spell.CasterAnimation = "Buff01";
				spell.CasterAnimationTargetLength = 0.7f;
				spell.CasterEffectsDelayFactor = 0.2f;
				spell.CasterEffects.Add(new GameCardSpellParticle("NatureHealing", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = "AngryShort1*";
				spell.SfxCast = "Nature1";
				spell.MagicCost = System.Convert.ToInt32(125 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 60.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 12;

				// --------- Summon thorns aura, enemies on melee range will take the same damage received
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Card spells have length determined by effect!
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				effect.LengthTime = 15.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.ReturnMeleeDamage;
				// Share of damage returned: 0.10 at level 1, 0.55 at level 10, printed as 10% to
				// 55%.
				effect.Value = 0.1f + (0.05f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.05f;
                effect.TargetEffects.Add(new GameCardSpellParticle("ThornsAura", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect.TargetEffectsDelayFactor = 0.6f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // ThornsAura

			// ============================ RANGER  ==============================
			case XQConsts.SpellCardTypes.Multishot:
                spell.SpellCategory = XQConsts.SpellCategories.ranger;
                // Toggle spell with cooldown 0. Its cost scales from 7 at level 1 to 16 at level
                // 10.
                spell.IsToggle = true;
                spell.MaxSpellLevel = 10;
				spell.MinHeroLevel = System.Convert.ToInt32(1 + (2 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 1;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = System.Convert.ToInt32(7 + (1 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 0.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// --------- Apply effect triggered when firing
				effect = new GameCardSpellEffect();
				// Only trigger, count, type, value and weapon filter are set. Target, Area and
				// Length keep whatever GameCardSpellEffect starts with.
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				// Arrow count 2 at level 1, 11 at level 10, printed by {0.G}.
				effect.TargetsCount = System.Convert.ToInt32(2 + (1 * (spell.SpellLevel - 1)));
				effect.TargetsCountPerLevel = 1;
				effect.EffectType = GameCardSpell.EffectTypes.MultiArrows;
				// Share of full damage per arrow: 0.50 at level 1, 0.95 at level 10, printed as
				// 50% to 95%.
				effect.Value = 0.50f + (0.05f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.05f;
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Bow);
				spell.Effects.Add(effect);

				break;   // Multishot

			case XQConsts.SpellCardTypes.ArrowRain:
                spell.SpellCategory = XQConsts.SpellCategories.ranger;
                spell.MaxSpellLevel = 10;
				// Hero level 8 at spell level 1, 35 at level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(8 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 2;
				spell.CasterAnimation = "Ground2";
				spell.CasterAnimationTargetLength = 0.8f;
				spell.CasterEffectsDelayFactor = 0.3f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("SacredGround", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaArrowsRain8";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 8f;
				// Rain lifetime of 3 seconds, printed by {0.PL}.
				spell.ProjectileStats.ProjectileLifetime = 3f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.Ground;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 0.1f, 0f);
				spell.SfxImmediate = "Angry1*";
				spell.SfxCast = "Thunder5";
				spell.MagicCost = System.Convert.ToInt32(55 + (5 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 15.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;

				// --------- Cast spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Rain of damage
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage per hit 45 at level 1, 135 at level 10.
				effect2.Value = 45 + (10 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 10;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 1.5f;
				spell.Effects.Add(effect2);

				break;   // ArrowRain

			case XQConsts.SpellCardTypes.ExplodingArrows:
                spell.SpellCategory = XQConsts.SpellCategories.ranger;
                spell.IsToggle = true;
                spell.MaxSpellLevel = 10;
				// All four arrow toggles share this hero-level curve: 3 at spell level 1, 30 at
				// level 10.
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 1;
				// IgnoreDependency is set on the four arrow toggles and the five masteries, and on
				// no other case.
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				// Cost 8 at level 1, 17 at level 10, the same for all four arrow toggles.
				spell.MagicCost = System.Convert.ToInt32(8 + (1 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 0.0f;
				// ExplodingArrows, FreezingArrows, ThunderArrows and CursedArrows all set
				// ToggleGroup "elem1"; Multishot sets no group.
				spell.ToggleGroup = "elem1";
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// --------- Splash damage on arrow hit
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				// Splash radius 2 around the arrow hit, the same radius used by FreezingArrows and
				// CursedArrows.
				effect.Distance = 2.0f;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Splash damage 10 at level 1, 37 at level 10.
				effect.Value = 10 + (3 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 3;
                effect.TargetEffects.Add(new GameCardSpellParticle("FireballExplosionSmall", true, GameCardSpell.ParticlePositions.MiddleRandom));
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Bow);
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // ExplodingArrows

			case XQConsts.SpellCardTypes.FreezingArrows:
                spell.SpellCategory = XQConsts.SpellCategories.ranger;
                spell.IsToggle = true;
                spell.MaxSpellLevel = 10;
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 2;
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = System.Convert.ToInt32(8 + (1 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 0.0f;
				spell.ToggleGroup = "elem1";
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// --------- Splash slow on arrow hit
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 2.0f;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				// Slow duration 2.0 seconds at level 1, 2.9 at level 10. The '0.#' format prints
				// the first as '2'.
				effect.LengthTime = 2.0f + (0.1f * (spell.SpellLevel - 1));
				effect.LengthTimePerLevel = 0.1f;
				effect.EffectType = GameCardSpell.EffectTypes.SpeedFactor;
				// Written with a minus instead of adding a negative term: -0.30 at level 1, -0.40
				// at level 3, -0.75 at level 10. The text shows the absolute value, 30% at level
				// 1.
				effect.Value = -0.30f - (0.05f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = -0.05f;
                effect.TargetEffects.Add(new GameCardSpellParticle("IceExplosion", true, GameCardSpell.ParticlePositions.MiddleRandom));
                effect.TargetEffects.Add(new GameCardSpellParticle("IceSlowed", true, GameCardSpell.ParticlePositions.MiddleRandom));
                // Filter
                effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Bow);
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // FreezingArrows

			case XQConsts.SpellCardTypes.ThunderArrows:
                spell.SpellCategory = XQConsts.SpellCategories.ranger;
                spell.IsToggle = true;
                spell.MaxSpellLevel = 10;
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 3;
				spell.IgnoreDependency = true;
				// lighting from hero
				spell.ProjectileStats.ProjectileType = "ProjectileSpellLightning";
				// Same projectile, speed and lifetime as LightningStrike.
				spell.ProjectileStats.ProjectileSpeed = 1.5f;
				spell.ProjectileStats.ProjectileLifetime = 2.5f;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = System.Convert.ToInt32(8 + (1 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 0.0f;
				spell.ToggleGroup = "elem1";
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// -------- Bounce effect
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				// Fixed at 3 targets with 0 per level, so {0.G} always prints 3 and the next-level
				// text lists only damage.
				effect.TargetsCount = 3;
				effect.TargetsCountPerLevel = 0;
				effect.Distance = 0f;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Damage 5 at level 1, 32 at level 10.
				effect.Value = 5 + (3 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 3;
                effect.TargetEffects.Add(new GameCardSpellParticle("LightningExplosionSmall", false, GameCardSpell.ParticlePositions.MiddleRandom));
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Bow);
				effect.WakeUpTargets = true;
				effect.SpecialEffect = XQConsts.SpellSpecialEffects.Bounce;
				// Bounce value 4, against 6 for LightningStrike.
				effect.SpecialEffectValue = 4;
				spell.Effects.Add(effect);

				break;   // ThunderArrows

			case XQConsts.SpellCardTypes.CursedArrows:
                spell.SpellCategory = XQConsts.SpellCategories.ranger;
                spell.IsToggle = true;
                spell.MaxSpellLevel = 10;
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 4;
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = System.Convert.ToInt32(8 + (1 * (spell.SpellLevel - 1)));
				spell.CooldownTime = 0.0f;
				spell.ToggleGroup = "elem1";
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 15;

				// -------- Damage over time on hit
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 2.0f; 
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				// Curse lasts a flat 4 seconds at every level.
				effect.LengthTime = 4.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.DamagePerSecond;
				// Damage per second 5 at level 1, 23 at level 10.
				effect.Value = 5 + (2 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 2;
                effect.TargetEffects.Add(new GameCardSpellParticle("GreenSmallExplosion", true, GameCardSpell.ParticlePositions.MiddleRandom));
                effect.TargetEffects.Add(new GameCardSpellParticle("Poisoned", true, GameCardSpell.ParticlePositions.MiddleRandom));
                // Filter
                effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Bow);
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // CursedArrows

			// ============================ MASTERIES  ==============================
			case XQConsts.SpellCardTypes.SwordMaster:
                spell.SpellCategory = XQConsts.SpellCategories.masteries;
                spell.IsPassive = true;
                // Masteries stop at level 5 instead of 10.
                spell.MaxSpellLevel = 5;
				// Hero level 3 at spell level 1, 15 at level 5, the same for all five masteries.
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 1;
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 0.0f;

				// Passive damage bonus with no Length set. It differs between masteries only in
				// TreeCol and TreeRow and in the weapon filter list.
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Passive;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
				effect.EffectType = GameCardSpell.EffectTypes.DamageFactor;
				// Bonus 0.1 at level 1, 0.5 at level 5, printed as 10% to 50%.
				effect.Value = 0.1f + (0.1f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.1f;
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Sword);
                // Sword and SwordTH are both listed; BowMaster lists only Bow.
                effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.SwordTH);
				spell.Effects.Add(effect);

				break;   // SwordMastery

			case XQConsts.SpellCardTypes.AxeMaster:
                spell.SpellCategory = XQConsts.SpellCategories.masteries;
                spell.IsPassive = true;
                spell.MaxSpellLevel = 5;
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 2;
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 0.0f;

				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Passive;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
				effect.EffectType = GameCardSpell.EffectTypes.DamageFactor;
				effect.Value = 0.1f + (0.1f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.1f;
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Axe);
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.AxeTH);
				spell.Effects.Add(effect);

				break;   // AxeMastery

			case XQConsts.SpellCardTypes.MaceMaster:
                spell.SpellCategory = XQConsts.SpellCategories.masteries;
                spell.IsPassive = true;
                spell.MaxSpellLevel = 5;
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 1;
				spell.TreeRow = 3;
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 0.0f;

				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Passive;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
				effect.EffectType = GameCardSpell.EffectTypes.DamageFactor;
				effect.Value = 0.1f + (0.1f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.1f;
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Mace);
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.MaceTH);
				spell.Effects.Add(effect);

				break;   // MaceMastery

			case XQConsts.SpellCardTypes.BowMaster:
                spell.SpellCategory = XQConsts.SpellCategories.masteries;
                spell.IsPassive = true;
                spell.MaxSpellLevel = 5;
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 1;
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 0.0f;

				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Passive;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
				effect.EffectType = GameCardSpell.EffectTypes.DamageFactor;
				effect.Value = 0.1f + (0.1f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.1f;
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Bow);
				spell.Effects.Add(effect);

				break;   // BowMastery

			case XQConsts.SpellCardTypes.StaffMaster:
                spell.SpellCategory = XQConsts.SpellCategories.masteries;
                spell.IsPassive = true;
                spell.MaxSpellLevel = 5;
				spell.MinHeroLevel = System.Convert.ToInt32(3 + (3 * (spell.SpellLevel - 1)));
				spell.TreeCol = 2;
				spell.TreeRow = 2;
				spell.IgnoreDependency = true;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 0.0f;

				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Passive;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Distance = 0;
				effect.DistancePerLevel = 0;
				effect.EffectType = GameCardSpell.EffectTypes.DamageFactor;
				effect.Value = 0.1f + (0.1f * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 0.1f;
				// Filter
				effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.Staff);
                effect.FilterWeaponCategories.Add(XQConsts.EquipSubCategories.StaffTH);
				spell.Effects.Add(effect);

				break;   // StaffMastery

			// ============================ Enemy specific  ==============================
			// ============================ Enemy Standard  ==============================
			case XQConsts.SpellCardTypes.EnemyStdDamageAoE:
                // Enemy standard spells set no MaxSpellLevel, MinHeroLevel or tree position, cost
                // 0 and share a 20-second cooldown. Their damage formulas still read SpellLevel.
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("Default", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaDefault";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 8.0f;
				spell.ProjectileStats.ProjectileLifetime = 4.0f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.Ground;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 0.1f, 0f);
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;

				// --------- Cast Spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Inflict initial damage
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// Hit damage 10 at level 1, rising by 2 per level.
				effect2.Value = 10 + (2 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 2;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 1;
				// PlayImpactSfx is set only on damage effects of enemy standard spells.
				effect2.PlayImpactSfx = true;
				spell.Effects.Add(effect2);

				break;   // EnemyStdDamageAoE

			case XQConsts.SpellCardTypes.EnemyStdChargedHit:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("GroundImpact", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "EarthImpact1";
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 4;

				// --------- Cast Charged Hit
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 4;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				// AoE damage of 40 at level 1, rising by 25 per level, within radius 4.
				effect.Value = 40 + (25 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 25;
				effect.TargetEffects.Add(new GameCardSpellParticle("EarthImpactSmall", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				effect.PlayImpactSfx = true;
				spell.Effects.Add(effect);

				break;   // EnemyStdChargedHit

			case XQConsts.SpellCardTypes.EnemyStdSummonSpiders:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("StormMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Summon1";
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 12;

				// --------- Summon Spiders
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.Summon;
				effect.SummonEnemyType = XQConsts.EnemiesTypes.spider1_giant;
				// Summon, not SummonAllyTimed: it names an enemy type, uses Immediate length and
				// creates 2 creatures.
				effect.SummonCreaturesCount = 2;
				effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // EnemyStdSummonSpiders

			case XQConsts.SpellCardTypes.EnemyStdSummonSkeletons:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("StormMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Summon1";
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 12;

				// --------- Summon Skeletons
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.Summon;
				effect.SummonEnemyType = XQConsts.EnemiesTypes.skeleton;
				// Same summon setup as the spider case, with 3 creatures instead of 2.
				effect.SummonCreaturesCount = 3;
				effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				break;   // EnemyStdSummonSkeletons

			case XQConsts.SpellCardTypes.EnemyStdCharge:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("StormMuzzleBig", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaSpinningStorm";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 6.0f;
				// ProjectileSpeed 0 is set here explicitly, so the area gets no speed.
				spell.ProjectileStats.ProjectileSpeed = 0f;
				spell.ProjectileStats.ProjectileLifetime = 4.0f;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 20;

				// --------- Cast Charge
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				// Charge acts on the caster at index 0, and damage is dealt by the OnHitTarget
				// effect at index 1.
				effect.EffectType = GameCardSpell.EffectTypes.Charge;
				effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Initial Damage
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				effect2.Value = 10 + (2 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 2;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 1;
				effect2.PlayImpactSfx = true;
				spell.Effects.Add(effect2);

				break;   // EnemyStdCharge

			case XQConsts.SpellCardTypes.EnemyStdStompAoE:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("GroundImpact", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "EarthImpact1";
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 4;

				// --------- Cast Stomp
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 4;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				effect.Value = 40 + (25 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 25;
                effect.TargetEffects.Add(new GameCardSpellParticle("EarthImpactSmall", true, GameCardSpell.ParticlePositions.MiddleRandom));
                effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				effect.PlayImpactSfx = true;
				spell.Effects.Add(effect);

				// --------- Apply stun 
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.AoE;
				effect2.Distance = 4;// same as DMG
				effect2.DistancePerLevel = 0;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
				// Stun 2.0 seconds at level 1, 0.1 longer per level.
				effect2.LengthTime = 2f + (0.1f * (spell.SpellLevel - 1));
				effect2.LengthTimePerLevel = 0.1f;
				effect2.EffectType = GameCardSpell.EffectTypes.Stun;
                effect2.TargetEffects.Add(new GameCardSpellParticle("Stun", true, GameCardSpell.ParticlePositions.TopOfHead));
                effect2.TargetEffectsDelayFactor = 0.5f;
				effect2.WakeUpTargets = true;
				spell.Effects.Add(effect2);

				break;   // EnemyStdStompAoE

			case XQConsts.SpellCardTypes.EnemyStdBreathAoE:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				// Animation target length 7, against 1.8 for the other enemy standard spells.
				spell.CasterAnimationTargetLength = 7f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.ProjectileStats.ProjectileType = "ConeDefault";
				// The only case in this switch with ProjectileSpecial.Cone.
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Cone;
				spell.ProjectileStats.ProjectileSize = 8.0f;
				spell.ProjectileStats.ProjectileLifetime = 4.5f;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = string.Empty;
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 7;

				// --------- Cast Breath
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Apply damage damage
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				effect2.Value = 10 + (2 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 2;
				effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				// Re-application interval 0.75, the shortest in this switch.
				effect2.ReApplyAfterTime = 0.75f;
				effect2.PlayImpactSfx = true;
				spell.Effects.Add(effect2);

				break;   // EnemyStdBreathAoE

			case XQConsts.SpellCardTypes.EnemyStdSlowAoE:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("Default", false, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaDefault";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 6.0f;
				spell.ProjectileStats.ProjectileLifetime = 5.0f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.Ground;
				spell.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 0.1f, 0f);
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Fear01";
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;

				// --------- Cast Slow
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Inflict slow
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
				effect2.LengthTime = 3.0f;
				effect2.LengthTimePerLevel = 0.0f;
				effect2.EffectType = GameCardSpell.EffectTypes.SpeedFactor;
				// Fixed -0.60 speed change with ValuePerLevel 0.
				effect2.Value = -0.60f;
				effect2.ValuePerLevel = 0f;
				effect2.TargetEffects.Add(new GameCardSpellParticle("DebufDark", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				// Re-application interval 3.2 against a slow LengthTime of 3.0.
				effect2.ReApplyAfterTime = 3.2f;
				spell.Effects.Add(effect2);

				break;   // EnemyStdSlowAoE

			case XQConsts.SpellCardTypes.EnemyStdCleaveAttack:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Default";
				spell.CasterAnimationTargetLength = 1.8f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("StormCleave", true, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Thunder1";
				spell.MagicCost = 0;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 10;


				// --------- Cast spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Enemy;
				// The only case in this switch with SpellAreas.Line, reaching Distance 17.
				effect.Area = GameCardSpell.SpellAreas.Line;
				// Custom length for effect
				effect.Distance = 17;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				effect.Value = 40 + (25 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 25;
                effect.TargetEffects.Add(new GameCardSpellParticle("LightningExplosion", true, GameCardSpell.ParticlePositions.MiddleRandom));
				effect.TargetEffectsDelayFactor = 0.5f;
				effect.WakeUpTargets = true;
				effect.PlayImpactSfx = true;
				spell.Effects.Add(effect);

				break;   // EnemyStdCleaveAttack

			// ============================== Enemy Allies =========================
			// ============================ Simple  ==============================
			case XQConsts.SpellCardTypes.AllyHealing:
                // Ally spells also use the enemy category but carry a non-zero, flat MagicCost
                // (40, 50, 30 and 10).
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
                spell.CasterAnimation = "Buff01";
				spell.CasterAnimationTargetLength = 0.8f;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Heal";
				spell.MagicCost = 40;
				spell.CooldownTime = 15.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Ally;
				spell.AIDistance = 8;

				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Ally;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 8;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.Immediate;
				effect.EffectType = GameCardSpell.EffectTypes.RestoreHP;
				// HP restored 30 at level 1, plus 10 per level, within radius 8.
				effect.Value = 30 + (10 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 10;
                effect.TargetEffects.Add(new GameCardSpellParticle("Healing", true, GameCardSpell.ParticlePositions.Feet));
                effect.TargetEffectsDelayFactor = 0.15f;
				spell.Effects.Add(effect);
				break;   // AllyHealing
			case XQConsts.SpellCardTypes.AllyFirePillar:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "WizardBuffSpellB";
				spell.CasterAnimationTargetLength = 1.0f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("LightMuzzleBig", true, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaFirePillar";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 5.0f;
				spell.ProjectileStats.ProjectileLifetime = 1f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.Ground;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Thunder1";
				spell.MagicCost = 50;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 7;

				// --------- Cast spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Fire pillar damage
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.Immediate;
				effect2.EffectType = GameCardSpell.EffectTypes.DirectDamage;
				effect2.Value = 30 + (20 * (spell.SpellLevel - 1));
				effect2.ValuePerLevel = 20;
                effect2.TargetEffects.Add(new GameCardSpellParticle("HitEffectRed", true, GameCardSpell.ParticlePositions.MiddleRandom));
                effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				// Interval 10 on an area that lives only 1 second.
				effect2.ReApplyAfterTime = 10;
				spell.Effects.Add(effect2);

				break;   // AllyFirePillar

			case XQConsts.SpellCardTypes.AllyShadowPillar:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "ShamanSpell1";
				spell.CasterAnimationTargetLength = 1.0f;
				spell.CasterEffectsDelayFactor = 0.5f;
				spell.CastCameraShake = "S";
				spell.CasterEffects.Add(new GameCardSpellParticle("ShadowMuzzleBig", true, GameCardSpell.ParticlePositions.Feet));
				spell.ProjectileStats.ProjectileType = "AreaShadowPillar";
				spell.ProjectileStats.ProjectileSpecial = XQConsts.ProjectileSpecials.Area;
				spell.ProjectileStats.ProjectileSize = 5.0f;
				spell.ProjectileStats.ProjectileLifetime = 1f;
				spell.ProjectileStats.ProjectileSpawnPosition = GameCardSpell.ProjectilePositions.Ground;
				spell.ProjectileStats.ProjectileSpawnOffset = Vector3.zero;
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Thunder1";
				spell.MagicCost = 30;
				spell.CooldownTime = 20.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Enemy;
				spell.AIDistance = 7;

				// --------- Cast spell
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Self;
				effect.Area = GameCardSpell.SpellAreas.Single;
				effect.EffectType = GameCardSpell.EffectTypes.None;
				effect.WakeUpTargets = true;
				spell.Effects.Add(effect);

				// --------- Inflict slow
				effect2 = new GameCardSpellEffect();
				effect2.EffectTrigger = GameCardSpell.EffectTriggers.OnHitTarget;
				effect2.Target = GameCardSpell.SpellTargets.Enemy;
				effect2.Area = GameCardSpell.SpellAreas.Single;
				effect2.Length = GameCardSpell.SpellLengths.OverTime;
				effect2.LengthTime = 5.0f;
				effect2.LengthTimePerLevel = 0.0f;
				effect2.EffectType = GameCardSpell.EffectTypes.SpeedFactor;
				// Same fixed -0.60 slow as EnemyStdSlowAoE, lasting 5 seconds instead of 3.
				effect2.Value = -0.60f;
				effect2.ValuePerLevel = 0f;
				effect2.TargetEffects.Add(new GameCardSpellParticle("DebufDark", true, GameCardSpell.ParticlePositions.TopOfHead));
				effect2.WakeUpTargets = true;
				effect2.SpecialEffect = XQConsts.SpellSpecialEffects.Unstoppable;
				effect2.ReApplyAfterTime = 10;
				spell.Effects.Add(effect2);

				break;   // AllyShadowPillar

			case XQConsts.SpellCardTypes.AllyLifeRestoration:
                spell.SpellCategory = XQConsts.SpellCategories.enemy;
				spell.CasterAnimation = "Light";
				spell.CasterAnimationTargetLength = 0.8f;
				spell.CasterEffectsDelayFactor = 0.3f;
				spell.CasterEffects.Add(new GameCardSpellParticle("LifeManaEnchant", false, GameCardSpell.ParticlePositions.Feet));
				spell.SfxImmediate = string.Empty;
				spell.SfxCast = "Restoration";
				spell.MagicCost = 10;
				spell.CooldownTime = 10.0f;
				spell.AITarget = GameCardSpell.SpellTargets.Ally;
				spell.AIDistance = 8;

				// --------- Effect: Increase life regen
				effect = new GameCardSpellEffect();
				effect.EffectTrigger = GameCardSpell.EffectTriggers.OnCast;
				effect.Target = GameCardSpell.SpellTargets.Ally;
				effect.Area = GameCardSpell.SpellAreas.AoE;
				effect.Distance = 8;
				effect.DistancePerLevel = 0;
				effect.Length = GameCardSpell.SpellLengths.OverTime;
				effect.LengthTime = 15.0f;
				effect.LengthTimePerLevel = 0.0f;
				effect.EffectType = GameCardSpell.EffectTypes.IncreaseLifeRegenPct;
				// Same 200 plus 50 per level as Restoration, applied to allies within radius 8 for
				// 15 seconds.
				effect.Value = 200 + (50 * (spell.SpellLevel - 1));
				effect.ValuePerLevel = 50;
                effect.TargetEffects.Add(new GameCardSpellParticle("LifeEffect", true, GameCardSpell.ParticlePositions.MiddleRandom));
                effect.TargetEffectsDelayFactor = 0.6f;
				effect.ResetTimeIfExists = true;
				spell.Effects.Add(effect);
				break;   // AllyLifeRestoration
			}

		}


		/// <summary>
		/// Sets Name, Description and NextLevelDescription from SpellType, then expands the tokens
		/// in both texts. A token is index.code or index.code.format. The index picks an entry of
		/// spell.Effects, so InitSpell must already have filled Effects in its usual order. A type
		/// with no case here keeps its current strings, which are still run through
		/// PrepareSpellDescription.
		/// </summary>
		public static void InitSpellNameAndDescription(GameCardSpell spell, string lang)
		{
			switch (spell.SpellType) {
			// ============================ WRATH ==============================
			case XQConsts.SpellCardTypes.ChargedHit:
				spell.Name = "Charged Hit";
				// {1.V} reads effect2's damage, so level 1 gives 'deals 50 damage', and the
				// next-level text becomes 'Damage +20'.
				spell.Description = "Cast a powerful strike that deals {1.V} damage to all the enemies in a straight line.";
				spell.NextLevelDescription = "Damage +{1.VPL}";
				break;

			case XQConsts.SpellCardTypes.Berserker:
				spell.Name = "Berserker";
				// At level 1 this expands to 'increasing your damage by 30% but decreasing your
				// armor by 30% for 15 seconds'.
				spell.Description = "Focus your power, increasing your damage by {0.V.0%} but decreasing your armor by {1.V.0%} for {0.T} seconds.";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}, Armor -{1.VPL.0%}";
				break;

			case XQConsts.SpellCardTypes.Frenzy:
				spell.Name = "Frenzy";
				spell.Description = "Unleash your rage, increase your speed by {0.V.0%} every time you kill an enemy. Lasts {0.T} seconds.";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}";
				break;

			case XQConsts.SpellCardTypes.Stomp:
				spell.Name = "Stomp";
				// At level 1: '10 damage' and 'stuns ... for 2.5 seconds'. The next-level text
				// reads 'Damage +15, Duration +0.1 seconds'.
				spell.Description = "Stomp the terrain with powerful force that deals {0.V} damage and stuns the nearby enemies for {1.T} seconds.";
				spell.NextLevelDescription = "Damage +{0.VPL}, Duration +{1.TPL} seconds";
				break;

			case XQConsts.SpellCardTypes.BladeGuard:
				spell.Name = "Blade Guard";
				// {0.PL} reads the projectile lifetime (5), not the effect. Index 0 must still
				// exist, because ParseSpellCode fetches the effect before checking the code.
				spell.Description = "Summon spinning blades that attack nearby enemies, dealing {1.V} damage. Lasts {0.PL} seconds.";
				spell.NextLevelDescription = "Damage +{1.VPL}";
				break;

			case XQConsts.SpellCardTypes.BattleCry:
				spell.Name = "War Cry";
				// Both numbers come out the same (25% at level 1) because InitSpell gives both
				// effects the same formula.
				spell.Description = "Frigthen the surrounding enemies by removing {0.V.0%} damage and {1.V.0%} armor for {0.T} seconds.";
				spell.NextLevelDescription = "Damage reduction +{0.VPL.0%}, Armor reduction +{1.VPL.0%}";
				break;

			// ============================ ELEMENTAL ==============================
			case XQConsts.SpellCardTypes.Fireball:
				spell.Name = "Fireball";
				// At level 1: 'deals 25 damage to the main target and 6 to the creatures nearby'.
				spell.Description = "Cast a fireball that deals {0.V} damage to the main target and {1.V} to the creatures nearby.";
				spell.NextLevelDescription = "Damage to the main target +{0.VPL}, Area damage +{1.VPL}";
				break;

			case XQConsts.SpellCardTypes.Firestorm:
				spell.Name = "Fire Storm";
				spell.Description = "Summon a wall of flames that deals {0.V} damage to all the targets in range.";
				spell.NextLevelDescription = "Damage +{0.VPL}";
				break;

			case XQConsts.SpellCardTypes.GlowingBoulder:
				spell.Name = "Flaming Boulder";
				spell.Description = "Throw an unstoppable lava stone that deals {0.V} to all the enemies on its path.";
				spell.NextLevelDescription = "Damage +{0.VPL}";
				break;

			case XQConsts.SpellCardTypes.FireDemon:
				spell.Name = "Fire Demon";
				spell.Description = "Summon a slow but powerful fire demon with {0.SDMG}  attack damage and {0.SHP} health points.";
				spell.NextLevelDescription = "Damage +{0.SDMGPL}, Health points +{0.SHPPL}";
				break;

			case XQConsts.SpellCardTypes.IcyBarrier:
				spell.Name = "Icy Barrier";
				// At level 1: armor 20% for 15 seconds, slow 50% for 1.5 seconds.
				spell.Description = "A barrier of ice surrounds the hero, increasing his armor by {0.V.0%} for {0.T} seconds, and slowing surrounding enemies by {1.V.0%} for {1.T} seconds";
				spell.NextLevelDescription = "Armor +{0.VPL.0%}, Duration +{0.TPL} seconds, Enemy slow duration +{1.TPL} seconds";
				break;

			case XQConsts.SpellCardTypes.Blizzard:
				spell.Name = "Blizzard";
				// Reads damage from index 1 and lifetime from ProjectileStats, which gives 5
				// seconds.
				spell.Description = "Summon a blizzard of ice dealing {1.V} damage to all the enemies in the area. Lasts {0.PL} seconds.";
				spell.NextLevelDescription = "Damage +{1.VPL}";
				break;

			case XQConsts.SpellCardTypes.FrostNova:
				spell.Name = "Frost Nova";
				// At level 1: 50 damage and a freeze of 2.5 seconds.
				spell.Description = "Cast a powerful nova that deals {0.V} to surrounding enemies, freezing them for {1.T} seconds.";
				spell.NextLevelDescription = "Damage +{0.VPL}, Freeze duration +{1.TPL} seconds";
				break;

			case XQConsts.SpellCardTypes.LightningStrike:
				spell.Name = "Lightning Strike";
				// At level 1: '30 damage and jumps over 3 targets'.
				spell.Description = "Launch a bolt of light that deals {0.V} damage and jumps over {0.G} targets. Each jump reduces the damage.";
				spell.NextLevelDescription = "Damage +{0.VPL}, Targets +{0.GPL}";
				break;

			case XQConsts.SpellCardTypes.ElectricTornado:
				spell.Name = "Electric Tornado";
				spell.Description = "Summon a powerful lightning tornado dealing {1.V} damage to all the enemies on its path. Lasts {0.PL} seconds.";
				spell.NextLevelDescription = "Damage +{1.VPL}";
				break;

			// ============================ HOLY ==============================
			case XQConsts.SpellCardTypes.Healing:
				spell.Name = "Healing Wave";
				// At level 1 this prints 40 health points.
				spell.Description = "Heal the hero and the allies nearby, restoring {0.V} health points.";
				spell.NextLevelDescription = "Restored HP +{0.VPL}";
				break;

			case XQConsts.SpellCardTypes.ProtectiveShield:
				spell.Name = "Magic Shield";
				// At level 1: absorbs 50, explodes for 6, lasts 5 seconds.
				spell.Description = "Summon a protective shield absorbing {0.V} damage inflicted to the hero, exploding with {1.V} damge when full. Lasts {0.T} seconds.";
				spell.NextLevelDescription = "Damage absorbed +{0.VPL}, Explosion damage +{1.VPL}";
				break;

			case XQConsts.SpellCardTypes.Restoration:
				spell.Name = "Restoration";
				// At level 1 this reads '200%' because the '%' is plain text after a number
				// formatted with '0'.
				spell.Description = "Increase the hero's health and magic regeneration by {0.V}% for {0.T} seconds.";
				spell.NextLevelDescription = "Regeneration rate +{0.VPL}%";
				break;

			case XQConsts.SpellCardTypes.SpeedBlessing:
				spell.Name = "Speed Blessing";
				// At level 1: 20% for 15 seconds. The next-level text reads 'Speed +4%, Duration
				// +0.5 seconds'.
				spell.Description = "Bless the hero and nearby allies increasing their attacks and movement speed by {0.V.0%} for {0.T} seconds.";
				spell.NextLevelDescription = "Speed +{0.VPL.0%}, Duration +{0.TPL} seconds";
				break;

			case XQConsts.SpellCardTypes.IceProtector:
				spell.Name = "Ice Protector";
				spell.Description = "Evoke a strong ice golem with {0.SDMG}  attack damage and {0.SHP} health points.";
				spell.NextLevelDescription = "Damage +{0.SDMGPL}, Health points +{0.SHPPL}";
				break;

			case XQConsts.SpellCardTypes.ThornsAura:
				spell.Name = "Thorns Aura";
				// At level 1 this reflects 10%.
				spell.Description = "Summong an aura of thorns reflecting {0.V.0%} damage to melee attackers.";
				spell.NextLevelDescription = "Reflected damage +{0.VPL.0%}";
				break;

			// ============================ RANGER ==============================
			case XQConsts.SpellCardTypes.Multishot:
				spell.Name = "Multiple Shot";
				// At level 1: 'Fire 2 arrows at once, each arrow dealing 50% of the full damage.'
				spell.Description = "Fire {0.G} arrows at once, each arrow dealing {0.V.0%} of the full damage.";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}, Number of arrows +{0.GPL}";
				break;

			case XQConsts.SpellCardTypes.ArrowRain:
				spell.Name = "Rain of Arrows";
				spell.Description = "Summon a rain of arrows dealing {1.V} damage to all the enemies in the area. Lasts {0.PL} seconds.";
				spell.NextLevelDescription = "Damage +{1.VPL}";
				break;

			case XQConsts.SpellCardTypes.ExplodingArrows:
				spell.Name = "Exploding Arrows";
				spell.Description = "Arrows explode upon impact, dealing {0.V} damage to the nearby enemies.";
				spell.NextLevelDescription = "Damage +{0.VPL}";
				break;

			case XQConsts.SpellCardTypes.FreezingArrows:
				spell.Name = "Freezing Arrows";
				// At level 1: 30% for 2 seconds. The '0.#' format drops the '.0'.
				spell.Description = "Arrows explode upon impact, slowing nearby enemies by {0.V.0%}  for {0.T} seconds.";
				spell.NextLevelDescription = "Speed decrease +{0.VPL.0%}, Slow duration +{0.TPL} seconds";
				break;

			case XQConsts.SpellCardTypes.ThunderArrows:
				spell.Name = "Thunder Arrows";
				// Always prints 3, since TargetsCount does not grow with level.
				spell.Description = "Arrows bounce to hit {0.G} additional targets, dealing {0.V} damage.";
				spell.NextLevelDescription = "Damage +{0.VPL}";
				break;

			case XQConsts.SpellCardTypes.CursedArrows:
				spell.Name = "Cursed Arrows";
				// At level 1: 5 damage per second over 4 seconds.
				spell.Description = "Arrows explode upon impact, cursing nearby enemies and dealing {0.V} damage per second over {0.T} seconds.";
				spell.NextLevelDescription = "Damage +{0.VPL}";
				break;

			// ============================ MASTERIES ==============================
			case XQConsts.SpellCardTypes.SwordMaster:
				spell.Name = "Sword Mastery";
				// At level 1 this is 10%, and 50% at level 5.
				spell.Description = "Increase the damage dealt when using a sword by {0.V.0%}";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}";
				break;

			case XQConsts.SpellCardTypes.AxeMaster:
				spell.Name = "Axe Mastery";
				spell.Description = "Increase the damage dealt when using an axe by {0.V.0%}";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}";
				break;

			case XQConsts.SpellCardTypes.MaceMaster:
				spell.Name = "Blunt Mastery";
				spell.Description = "Increase the damage dealt when using maces or hammers by {0.V.0%}";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}";
				break;

			case XQConsts.SpellCardTypes.BowMaster:
				spell.Name = "Bow Mastery";
				spell.Description = "Increase the damage dealt when using a bow by {0.V.0%}";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}";
				break;

			case XQConsts.SpellCardTypes.StaffMaster:
				spell.Name = "Staff Mastery";
				spell.Description = "Increase the damage dealt when using a staff or wand by {0.V.0%}";
				spell.NextLevelDescription = "Damage +{0.VPL.0%}";
				break;

			// ============================ Enemy specific - No name is needed  ==============================
			// ============================ Enemy Standard - No description needed ==============================
			// ============================ Enemy Allies - Simple - No description needed ==============================
			}

			// Analyze description / and nextlevel-description for parameters
			spell.Description = PrepareSpellDescription(spell.Description, spell);
			// Both texts are expanded on their own, and a failure in one does not blank the other.
			// Types with no case above still come through here, and a null or empty text comes
			// back as string.Empty.
			spell.NextLevelDescription = PrepareSpellDescription(spell.NextLevelDescription, spell);

		}

		/// <summary>
		/// Replaces each {token} in desc with ParseSpellCode's text and rescans from the start
		/// after every replacement. Null or empty input, or any exception along the way, gives
		/// string.Empty, so one malformed token blanks the whole text. The exception is only
		/// logged.
		/// </summary>
		private static string PrepareSpellDescription(string desc, GameCardSpell spell)
		{
			try {

				if (!string.IsNullOrEmpty(desc)) {

					// The first '{' starts the next token. Earlier tokens have already been
					// replaced, so there is no need to track a position.
					int k = desc.IndexOf("{");
					while (k >= 0) {
						// Finds the first '}' anywhere in the string, not the first one after k.
						// If a '}' comes before the first '{', the Substring length below is
						// negative, the call throws, and the catch returns an empty string.
						int l = desc.IndexOf("}");
						// With no '}' left, the token runs to the end of the text.
						// desc.Substring(l + 1) then starts past the end and throws, which again
						// ends in string.Empty.
						if (l < 0) l = desc.Length;

						string token = desc.Substring(k + 1, l - k - 1);
						string val = ParseSpellCode(token, spell);
						// Example: 'Damage +{1.VPL}' for ChargedHit gives k = 8 and l = 14, so the
						// token is '1.VPL', val is '20' and the result is 'Damage +20'.
						desc = desc.Substring(0, k) + val + desc.Substring(l + 1);

						// Rescanning from the start always ends, because inserted values are
						// formatted numbers or empty strings and contain no '{'.
						k = desc.IndexOf("{");
					}

					// Reached only when every token was replaced without an exception.
					return desc;
				}
			} catch (System.Exception ex) {
				// Logs at debug level only, so a broken template shows up in the UI as an empty
				// string, not an error.
				LogHelper.LogDebug("Error loading spell description: " + ex);
			}
			return string.Empty;
		}

		/// <summary>
		/// Turns one token into text: the index picks the effect, the code picks which number to
		/// read, and the optional format decides how to print it. Codes are matched
		/// case-insensitively through ToUpper, and each code sets a default format when none was
		/// given.
		/// </summary>
		private static string ParseSpellCode(string code, GameCardSpell spell)
		{
			string c = code;
			int id = 0;
			string fmt = string.Empty;

			// Separate code from index, if any
			if (code.IndexOf(".") > 0) {
				// A token splits only when its first dot comes after the first character. A token
				// with no dot keeps id 0 and is used whole as the code. The split is on every '.',
				// so a format cannot contain a dot: '0.V.0.0%' keeps only '0' as the format.
				string[] elems = code.Split(new string[] { "." }, System.StringSplitOptions.None);
				// A non-numeric index makes int.Parse throw, and PrepareSpellDescription then
				// returns an empty string for the whole text.
				id = int.Parse(elems[0]);
				c = elems[1];
				if (elems.Length > 2) {
					fmt = elems[2];
				}
			}

			// The effect is looked up for every code, including PL, which does not use it. An
			// index beyond the entries InitSpell added throws, and that also blanks the whole text
			// upstream.
			GameCardSpellEffect effect = spell.Effects[id];

			// Format number
			float value = 0;
			switch (c.ToUpper()) {

				case "V":
					// Absolute value, so negative factors such as the Berserker armor penalty
					// print without a sign.
					value = System.Math.Abs(effect.Value);
					if (fmt == string.Empty) {
						fmt = "0";
					}
					break;

				case "VPL":
					value = System.Math.Abs(effect.ValuePerLevel);
					if (fmt == string.Empty) {
						fmt = "0";
					}
					break;

				case "PL":
					// Reads the spell's projectile, not the effect. A null ProjectileStats gives
					// 0, which prints as an empty string.
					value = spell.ProjectileStats != null ? spell.ProjectileStats.ProjectileLifetime : 0f;
					if (fmt == string.Empty) {
						fmt = "0.#";
					}
					break;

				case "T":
					// No absolute value for durations. '0.#' prints 2.5 as '2.5' and 15 as '15'.
					value = effect.LengthTime;
					if (fmt == string.Empty) {
						fmt = "0.#";
					}
					break;

				case "TPL":
					value = effect.LengthTimePerLevel;
					if (fmt == string.Empty) {
						fmt = "0.#";
					}
					break;

				case "G":
					// An int count widened to float and printed with '0', so 3 prints as '3'.
					value = effect.TargetsCount;
					if (fmt == string.Empty) {
						fmt = "0";
					}
					break;

				case "GPL":
					value = effect.TargetsCountPerLevel;
					if (fmt == string.Empty) {
						fmt = "0";
					}
					break;

				// Any code not matched above keeps value 0 and so expands to an empty string,
				// whatever format was given.
				default:
					// No id selected
					if (fmt == string.Empty) {
						fmt = "0";
					}
					break;
			}

			// Return the numeric response
			if (value != 0) {
				// Uses the current culture, so the decimal separator in '0.#' output follows it. A
				// '%' in the format multiplies by 100, so 0.35 with '0%' becomes '35%'.
				return value.ToString(fmt);
			} else {
				// A zero value gives an empty string, so the token vanishes and the words around
				// it stay, for example 'Damage +' for a zero step.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns a new list of newly constructed spells for one of the five player categories, in
		/// a fixed order: 6 wrath, 9 elemental, 6 holy, 6 ranger and 5 masteries. The enemy
		/// category, or any other value, gives an empty list. Each spell here is built only from
		/// its type, so its level and any initialisation come from the GameCardSpell constructor.
		/// </summary>
		public static List<GameCardSpell> GetSpellsByCategory(XQConsts.SpellCategories category)
		{
			List<GameCardSpell> spells = new List<GameCardSpell>();

			if (category == XQConsts.SpellCategories.wrath) {
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.ChargedHit));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Berserker));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Frenzy));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Stomp));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.BladeGuard));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.BattleCry));

			} else if (category == XQConsts.SpellCategories.elemental) {
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Fireball));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Firestorm));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.GlowingBoulder));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.FireDemon));

				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.IcyBarrier));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Blizzard));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.FrostNova));

				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.LightningStrike));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.ElectricTornado));

			} else if (category == XQConsts.SpellCategories.holy) {
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Healing));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.ProtectiveShield));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Restoration));

				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.SpeedBlessing));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.IceProtector));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.ThornsAura));

			} else if (category == XQConsts.SpellCategories.ranger) {
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.Multishot));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.ArrowRain));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.ExplodingArrows));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.FreezingArrows));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.ThunderArrows));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.CursedArrows));

			} else if (category == XQConsts.SpellCategories.masteries) {
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.SwordMaster));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.AxeMaster));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.MaceMaster));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.BowMaster));
				spells.Add(new GameCardSpell(XQConsts.SpellCardTypes.StaffMaster));
			}

			return spells;
		}

		/// <summary>
		/// Reduce the effect value according to the number of targets already hit by the bounce
		/// </summary>
		/// <param name="effect"></param>
		public static void ApplyBounceEffect(GameCardSpellEffect effect)
		{
			// Only a positive Value is reduced. Zero or negative values, such as the slow factors,
			// pass through unchanged.
			if (effect.Value > 0) {
				// The reduction is based on how many targets HitTargetsCount reports. A count of
				// zero leaves the value untouched, so the first target takes full damage.
				int bounceTargetsWithDamage = effect.HitTargetsCount();
				if (bounceTargetsWithDamage > 0) {
					float elementalValue = effect.Value;
					// Each counted target takes off 15%: with Value 30 and 2 hits the multiplier
					// is 0.3.
					float bounceDamageMultiplier = 0.15f * bounceTargetsWithDamage;
					// Capped at 0.95, which is reached from 7 hits on (0.15 * 7 = 1.05), so at
					// least a twentieth of the value survives this step.
					if (bounceDamageMultiplier >= 0.95f) { bounceDamageMultiplier = 0.95f; }

					// Truncates toward zero. Value 30 with multiplier 0.3 gives 9, and the new
					// value is 21.
					int addValue = (int)(elementalValue * bounceDamageMultiplier);
					// At least 1 is always subtracted, so small values still shrink. For example,
					// Value 3 with multiplier 0.15 truncates 0.45 to 0, which is raised to 1.
					if (addValue <= 0) addValue = 1;

					elementalValue -= addValue;
					// Floor of 1, so a bouncing hit never drops to zero: Value 1 loses 1 and is
					// set back to 1.
					if (elementalValue < 1) elementalValue = 1;
					// Written back into the same effect, so each call starts from the already
					// reduced value and repeated calls compound.
					effect.Value = elementalValue;

				}
			}
		}

	}
}
