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
            switch (affixType)
            {
                // The four elemental damages: an item carries at most one element.
                case XQConsts.EquipmentAffixesTypes.firedmgV_pct:
                case XQConsts.EquipmentAffixesTypes.icedmgV_pct:
                case XQConsts.EquipmentAffixesTypes.lightdmgV_pct:
                case XQConsts.EquipmentAffixesTypes.poisondmgV_pct:
                    return "elemental";
            }
            return string.Empty;
        }
    }
}
