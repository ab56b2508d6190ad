/*
 * Shows the details of one gem, for either enchanting it into equipment or extracting it,
 * depending on Mode. SetCurrentMode should be called before SetCurrentItem, because the mode at
 * that call picks the cost lookup, the button label and whether the duplicate checks run.
 * SetCurrentItem stores the equipment, gem and index, then either fills the details panel or, when
 * either object is null, shows a mode-specific hint. The single action button raises
 * ButtonSingleClicked with the stored values.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class GemDetailsPanel : BaseUI
    {
        /// <summary>
        /// Receives the equipment, gem and index last passed to SetCurrentItem.
        /// </summary>
        public delegate void ButtonSingleClickedDelegate(GameCardEquipment equipment, EquipmentAffix affix, int affixIdx);
        public event ButtonSingleClickedDelegate ButtonSingleClicked;

        public enum GemDetailsModes
        {
            Enchant,            
            Extract,
        }
        /// <summary>
        /// Stays Enchant until SetCurrentMode is called.
        /// </summary>
        public GemDetailsModes Mode = GemDetailsModes.Enchant;

        [HideInInspector]
        public GameCardEquipment Equipment;
        [HideInInspector]
        public EquipmentAffix Affix;
        [HideInInspector]
        public int AffixIdx;
        public Text txtLevel;
        public Text txtEffect;
        public Text txtGoldCost;
        public Image imgGoldIcon;
        public Text txtArcaneCost;
        public Image imgArcaneIcon;
        public Text txtInfoNoSelection;
        public GameObject pnlDetails;
        public GameObject pnlNothingSelected;

        public Button btnSingle;

        public Text txtInfuseWarning;

        public void SetCurrentMode(GemDetailsModes mode)
        {
            Mode = mode;
        }

        public void SetCurrentItem(GameCardEquipment equip, EquipmentAffix affix, int itemIdx)
        {
            try
            {
                this.Equipment = equip;
                this.Affix = affix;
                this.AffixIdx = itemIdx;

                if (equip != null && affix != null)
                {
                    SetActive(pnlDetails, true);
                    SetActive(pnlNothingSelected, false);

                    // An empty group means the gem has no category, so no group text is shown and
                    // the category check below is skipped.
                    string affixGroup = GameCardEquipmentHelper.GetAffixGroup(affix.Type);
                    string affixGroupDesc = string.Empty;                    
                    if (!string.IsNullOrEmpty(affixGroup))
                    {
                        affixGroupDesc = XCardsRes.GetString("affixGroup_" + affixGroup);
                    }

                    // A level 3 gem with group text G reads "Level 3 - G"; without group text it
                    // reads "Level 3".
                    string mainDesc = "Level " + affix.Level.ToString();
                    if (!string.IsNullOrEmpty(affixGroupDesc))
                    {
                        mainDesc += " - " + affixGroupDesc;
                    }
                    SetText(txtLevel, mainDesc);
                    SetText(txtEffect, affix.GetDescription(false));

                    int goldCost = 0;
                    int arcaneCost = 0;

                    if (Mode == GemDetailsModes.Enchant)
                    {
                        LevelHelper.GetEnchantSocketsCosts(affix, out goldCost, out arcaneCost);
                        UIHelper.SetButtonText(btnSingle, "Enchant");
                    }
                    else
                    {
                        LevelHelper.GetExtractSocketsCosts(affix, out goldCost, out arcaneCost);
                        UIHelper.SetButtonText(btnSingle, "Extract");
                    }

                    // A zero or negative cost hides both its text and its icon, so a gem with no
                    // gold cost shows no gold entry. A cost of 1500 shows as "1,500" using the
                    // current culture's separator.
                    if (goldCost > 0)
                    {
                        SetActive(imgGoldIcon, true);
                        SetActive(txtGoldCost, true);
                        SetText(txtGoldCost, goldCost.ToString("#,##0"));
                    }
                    else
                    {
                        SetActive(imgGoldIcon, false);
                        SetActive(txtGoldCost, false);
                    }

                    if (arcaneCost > 0)
                    {
                        SetActive(imgArcaneIcon, true);
                        SetActive(txtArcaneCost, true);
                        SetText(txtArcaneCost, arcaneCost.ToString("#,##0"));
                    }
                    else
                    {
                        SetActive(imgArcaneIcon, false);
                        SetActive(txtArcaneCost, false);
                    }

                    // The button is shown and the warning hidden here so a blocked state from an
                    // earlier selection does not carry over; the enchant checks below may hide the
                    // button again.
                    SetActive(btnSingle, true);

                    SetActive(txtInfuseWarning, false);

                    if (Mode == GemDetailsModes.Enchant)
                    {
                        bool isWarningGroup = false;
                        bool isWarningAffix = false;

                        // Scans the equipment's existing suffixes and stops at the first conflict,
                        // so whichever match comes first wins. If a same-group gem comes before a
                        // same-type gem, the category warning is shown instead of the type
                        // warning.
                        foreach (EquipmentAffix otherAffix in equip.Suffixes)
                        {
                            if (otherAffix.Type == affix.Type)
                            {
                                isWarningAffix = true;
                                break;
                            }

                            if (!string.IsNullOrEmpty(affixGroup))
                            {
                                string otherAffixGroup = GameCardEquipmentHelper.GetAffixGroup(otherAffix.Type);
                                if (otherAffixGroup == affixGroup)
                                {
                                    isWarningGroup = true;
                                    break;
                                }                           
                            }
                        }

                        // Either conflict hides the action button, so an enchant that would repeat
                        // a type or a category cannot be started from this panel.
                        if (isWarningAffix)
                        {
                            SetActive(btnSingle, false);
                            SetTextAndActive(txtInfuseWarning, "This equipment already has a gem of the same type");
                        }
                        else if (isWarningGroup)
                        {
                            SetActive(btnSingle, false);
                            SetTextAndActive(txtInfuseWarning, "This equipment already has a gem of the " + affixGroupDesc + " category");
                        }
                    }
                }
                else
                {
                    // Both fully null and half-null selections land here; the stored fields above
                    // have still been overwritten with what was passed.
                    SetActive(pnlDetails, false);
                    SetActive(pnlNothingSelected, true);

                    if (Mode == GemDetailsModes.Enchant)
                    {
                        SetTextAndActive(txtInfoNoSelection, "Select a gem and an equipment with an empty socket to enchant.");
                    }
                    else
                    {
                        SetTextAndActive(txtInfoNoSelection, "Select an equipment with socketed gems to be extracted.");
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Forwards the stored equipment, gem and index; does nothing when no handler is attached.
        /// </summary>
        public void BtnSingleClicked()
        {
            if (ButtonSingleClicked != null)
            {
                ButtonSingleClicked(Equipment, Affix, AffixIdx);
            }
        }
        
    }
}
