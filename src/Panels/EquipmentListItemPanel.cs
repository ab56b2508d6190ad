/*
 * Shows one equipment entry in a list. SetCurrentItem fills in the name, cost, primary attributes,
 * rarity frame, icon and unidentified marker from the card, and stores the card, its index and the
 * list type. The selected and grayed overlays follow the IsSelected and IsGrayed properties, which
 * redraw only when their value changes. A click wired to OnButtonClick raises OnItemButtonClicked
 * with the stored card and index, so the owning list can handle selection.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Scenes;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class EquipmentListItemPanel : BaseUI
    {
        /// <summary>
        /// Handlers receive the card and its position in the owning list, as last stored by
        /// SetCurrentItem.
        /// </summary>
        public delegate void OnItemButtonClickedDelegate(GameCardEquipment item, int itemIdx);
        public event OnItemButtonClickedDelegate OnItemButtonClicked;

        public Image imgRarity;
        public Image imgItemIcon;
        public Image imgItemIconHolder;
        public Image imgSelected;
        public Text txtItemName;
        public Text txtGoldCost;
        public Image imgGoldIcon;
        public Image imgGrayed;
        public Image imgUnidentified;
        public Text txtPrimaryAttributes;

        [HideInInspector]
        public GameCardEquipment Item;
        [HideInInspector]
        public int ItemIdx;
        [HideInInspector]
        public EquipmentListPanel.ItemsListTypes ListType;

        /// <summary>
        /// Both backing flags start false, which matches the overlays hidden in InitGUI, so the
        /// change-only setters stay in step with what is shown.
        /// </summary>
        private bool _isSelected;
        private bool _isGrayed;

        [HideInInspector]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Assigning the current value again does nothing, so the overlay is toggled only
                // on a real change.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    UpdateSelected();
                }
            }
        }

        [HideInInspector]
        public bool IsGrayed
        {
            get
            {
                return _isGrayed;
            }
            set
            {
                if (_isGrayed != value)
                {
                    _isGrayed = value;
                    UpdateGrayed();
                }
            }
        }

        // Unity methods --------------

        void Awake()
        {
            InitGUI();
        }

        // GUI Methods --------------

        private void InitGUI()
        {
            try
            {
                // Both overlays are hidden up front because the flags start false and a false
                // assignment to the setters would not redraw.
                SetActive(imgSelected, false);
                SetActive(imgGrayed, false);
                UIHelper.InitComponentSfx(this.gameObject);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        private void UpdateSelected()
        {
            SetActive(imgSelected, _isSelected);
        }

        private void UpdateGrayed()
        {
            SetActive(imgGrayed, _isGrayed);
        }

        public void SetCurrentItem(GameCardEquipment equip, int itemIdx, EquipmentListPanel.ItemsListTypes listType)
        {
            try
            {
                this.Item = equip;
                this.ItemIdx = itemIdx;
                this.ListType = listType;
                SetText(txtItemName, equip.Name);

                SetActive(txtGoldCost, true);
                SetActive(imgGoldIcon, true);

                // Sell and buy-back lists show the sell price even for unidentified items. Every
                // other list type shows the gold cost, or hides both the cost text and its icon
                // when the item is unidentified.
                if (listType == EquipmentListPanel.ItemsListTypes.MarketSell || listType == EquipmentListPanel.ItemsListTypes.MarketBuyBack)
                {
                    // "#,##0" groups thousands with the current culture's separator, so 12345
                    // shows as 12,345 and 0 shows as 0.
                    SetText(txtGoldCost, equip.SellCost.ToString("#,##0"));
                }
                else
                {
                    if (equip.IsUnidentified)
                    {
                        SetActive(txtGoldCost, false);
                        SetActive(imgGoldIcon, false);
                    }
                    else
                    {
                        SetText(txtGoldCost, equip.GoldCost.ToString("#,##0"));
                    }
                }

                string primaryAttrDesc = CardsHelper.GetEquipPrimaryAttributeDesc(equip);
                SetText(txtPrimaryAttributes, primaryAttrDesc);

                // Any rarity not matched below falls back to the rarity-A sprite. For example,
                // C_Rare loads Icons/Rarity/rarity-C from Resources.
                string rarityDesc = "rarity-A";
                if (equip.Rarity == XQConsts.EquipRarities.B_Uncommon)
                {
                    rarityDesc = "rarity-B";
                }
                else if (equip.Rarity == XQConsts.EquipRarities.C_Rare)
                {
                    rarityDesc = "rarity-C";
                }
                else if (equip.Rarity == XQConsts.EquipRarities.D_Heroic)
                {
                    rarityDesc = "rarity-D";
                }
                else if (equip.Rarity == XQConsts.EquipRarities.E_Legendary)
                {
                    rarityDesc = "rarity-E";
                }
                else if (equip.Rarity == XQConsts.EquipRarities.F_Unique)
                {
                    rarityDesc = "rarity-F";
                }
                
                this.imgRarity.sprite = Resources.Load<Sprite>("Icons/Rarity/" + rarityDesc);
                

                this.imgItemIcon.sprite = LevelPrefabs.GetEquipmentIcon(equip);

                SetActive(imgUnidentified, equip.IsUnidentified);

                // Reapplies the current flags directly, because the setters skip the redraw when
                // the value does not change.
                UpdateSelected();
                UpdateGrayed();

                UIHelper.InitComponentSfx(this.gameObject);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Reports the item and index last given to SetCurrentItem; nothing happens when no handler
        /// is attached.
        /// </summary>
        public void OnButtonClick()
        {
            if (this.OnItemButtonClicked != null)
            {
                this.OnItemButtonClicked(Item, ItemIdx);
            }
        }
        
    }
}
