/*
 * Describes a ranged attack as a range plus projectile settings. RangedStats creates its
 * ProjectileStats on construction. ProjectileStats derives two flags, one from its type name and
 * one from its special shape.
 */
using UnityEngine;


namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    public class RangedStats
    {
        public float RangeSize;
        public ProjectileStats ProjectileStats;

        public RangedStats()
        {
            // A newly constructed object therefore has a non-null ProjectileStats, so callers can
            // set its fields directly.
            this.ProjectileStats = new ProjectileStats();
        }
    }

    public class ProjectileStats
    {
        public string ProjectileType;
        public Common.XQConsts.ProjectileSpecials ProjectileSpecial;
        public string ProjectileExplosion;
        public float ProjectileSize;
        public float ProjectileSpeed;
        public float ProjectileLifetime;
        public GameCardSpell.ProjectilePositions ProjectileSpawnPosition;
        public Vector3 ProjectileSpawnOffset;

        /// <summary>
        /// A null ProjectileType returns false before LevelHelper is called.
        /// </summary>
        public bool IsArrow => this.ProjectileType != null && Engine.LevelHelper.IsArrowOrBullet(this.ProjectileType);
        public bool IsArea => this.ProjectileSpecial == Common.XQConsts.ProjectileSpecials.Area || this.ProjectileSpecial == Common.XQConsts.ProjectileSpecials.Cone || this.ProjectileSpecial == Common.XQConsts.ProjectileSpecials.Line;
    }
}
