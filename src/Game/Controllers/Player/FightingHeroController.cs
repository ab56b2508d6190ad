using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Controllers.Player
{
    /// <summary>
    /// The hero in a duel.
    /// </summary>
    public class FightingHeroController : MonoBehaviour
    {
        public int HPMax;
        public int DamageLow;
        public int DamageMed;
        public int DamageHigh;
        public float MoveSpeed;
    }
}
