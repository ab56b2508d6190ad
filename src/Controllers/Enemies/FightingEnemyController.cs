using UnityEngine;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// The enemy in a duel, with its chances to block a low, medium or high attack.
    /// </summary>
    public class FightingEnemyController : MonoBehaviour
    {
        public int HPMax;
        public int DamageLow;
        public int DamageMed;
        public int DamageHigh;
        public float MoveSpeed;
        public int BlockLowPct;
        public int BlockMedPct;
        public int BlockHighPct;
    }
}
