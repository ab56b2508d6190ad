/*
 * Plain container of numeric equipment stats plus a trail name. It has no defaults or checks, so
 * unset fields stay zero or null.
 */
using Newtonsoft.Json;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    public class EquipmentEffects
    {
        public int DurabilityMax;
        public int DamageMin;
        public int DamageMax;
        public string TrailType;
        public int SplashPct;
        public int ArmorClass;
        public int IncreaseInventorySize;
        public int MaxAffixes;
        public int BlockPct;
        public int MoveSpeedPct;
    }
}
