/*
 * Shows one gem as a selectable icon with an optional level badge and reports clicks, with the gem
 * and its index, to the owner. SetCurrentItem stores the gem and index and draws the icon, or
 * hides it when the gem is null. The IsSelected property toggles the highlight frame only when its
 * value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Scenes;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class GemSelectableIconPanel : BaseUI
    {
        public delegate void OnItemButtonClickedDelegate(EquipmentAffix item, int itemIdx);
        public event OnItemButtonClickedDelegate OnItemButtonClicked;

        public Image imgItemIcon;
        public Image imgHolderSelected;
        public Image imgHolderForeground;

        public GameObject InfoBg;
        public Text txtInfo;

        [HideInInspector]
        public EquipmentAffix Item;
        private int ItemIdx;

        private bool _isSelected;

        /// <summary>
        /// Starts false, which matches the highlight hidden in InitGUI, so the change-only setter
        /// stays in step with what is shown.
        /// </summary>
        [HideInInspector]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    UpdateSelected();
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
                SetActive(imgHolderSelected, false);
                UIHelper.InitComponentSfx(this.gameObject);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        private void UpdateSelected()
        {
            SetActive(imgHolderSelected, _isSelected);
        }

        public void SetCurrentItem(EquipmentAffix item, int itemIdx)
        {
            try
            {
                this.Item = item;
                this.ItemIdx = itemIdx;

                if (item != null)
                {
                    imgItemIcon.sprite = LevelPrefabs.GetGemIcon(item);
                    imgItemIcon.gameObject.SetActive(true);

                    // The badge only appears when the prefab has both InfoBg and txtInfo; a level
                    // 4 gem then shows "4".
                    if (InfoBg != null && txtInfo != null)
                    {
                        SetActive(InfoBg, true);
                        txtInfo.text = item.Level.ToString();
                    }
                }
                else
                {
                    // A null gem leaves an empty slot, and clicking it still reports null with the
                    // stored index.
                    imgItemIcon.sprite = null;
                    imgItemIcon.gameObject.SetActive(false);

                    if (InfoBg != null && txtInfo != null)
                    {
                        SetActive(InfoBg, false);
                    }
                }

                // Reapplies the current flag because the setter redraws only on a change.
                UpdateSelected();

                UIHelper.InitComponentSfx(this.gameObject);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void OnButtonClick()
        {
            if (this.OnItemButtonClicked != null)
            {
                this.OnItemButtonClicked(Item, ItemIdx);
            }
        }
        
    }
}
