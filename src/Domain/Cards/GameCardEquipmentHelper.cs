using System;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    public static class GameCardEquipmentHelper
    {
        /// <summary>
        /// The group a gem belongs to: gems of one group can't share an item. Empty for a gem with
        /// no group.
        /// </summary>
        public static string GetAffixGroup(XQConsts.EquipmentAffixesTypes affixType)
        {
            throw new NotImplementedException("Equipment and gem panels work: item details, item lists, gem lists and gem details");
        }
    }
}
