using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Cards;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// The game's art, loaded from Resources.
    /// </summary>
    public static class LevelPrefabs
    {
        /// <summary>
        /// Items of one model share an icon: "Icons/Equipment/{category}-{EquipmentType}", e.g.
        /// "Icons/Equipment/Weapon-3". Null when there is no such icon.
        /// </summary>
        public static Sprite GetEquipmentIcon(GameCardEquipment equip)
        {
            return Resources.Load<Sprite>("Icons/Equipment/" + equip.EquipmentCategory + "-" + equip.EquipmentType);
        }

        /// <summary>
        /// Gems of one type share an icon: "Icons/Gems/{type}", e.g. "Icons/Gems/firedmgV_pct".
        /// Null when there is no such icon.
        /// </summary>
        public static Sprite GetGemIcon(EquipmentAffix affix)
        {
            return Resources.Load<Sprite>("Icons/Gems/" + affix.Type);
        }
    }
}
