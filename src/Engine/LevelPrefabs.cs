using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Cards;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// The game's art, loaded from Resources.
    /// </summary>
    public static class LevelPrefabs
    {
        private const string PanelsIssue = "Equipment and gem panels work: item details, item lists, gem lists and gem details";

        public static Sprite GetEquipmentIcon(GameCardEquipment equip)
        {
            throw new NotImplementedException(PanelsIssue);
        }

        public static Sprite GetGemIcon(EquipmentAffix affix)
        {
            throw new NotImplementedException(PanelsIssue);
        }
    }
}
