/*
 * Builds a grid of gem icons, keeps a single selection across them and reports it through
 * OnItemSelected. SetItems replaces the grid with one instantiated icon per gem, keeping the
 * indexes in items and itemsIcons aligned. Icon clicks, SelectFirstItem and TrySelectByAffixId all
 * go through ItemIcon_OnItemButtonClicked, which clears every highlight, marks one icon and raises
 * the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class GemsListPanel : BaseUI
    {
        public delegate void OnItemSelectedDelegate(EquipmentAffix item, int itemIdx);
        public event OnItemSelectedDelegate OnItemSelected;

        public GameObject GridItems;
        public GameObject ItemIconPrefab;
        public Text txtTitle;

        private List<EquipmentAffix> items;
        private List<GemSelectableIconPanel> itemsIcons;

        /// <summary>
        /// With no gems, listeners get (null, -1) so they can show their empty state.
        /// </summary>
        public bool SelectFirstItem()
        {
            if (items != null && items.Count > 0)
            {
                ItemIcon_OnItemButtonClicked(items[0], 0);
                return true;
            }
            if (this.OnItemSelected != null)
            {
                this.OnItemSelected(null, -1);
            }
            return false;
        }

        /// <summary>
        /// Matches by AffixId. With an empty id, no items or no match, listeners get (null, -1)
        /// rather than a fallback to the first gem.
        /// </summary>
        public void TrySelectByAffixId(string affixId)
        {
            if (!string.IsNullOrEmpty(affixId) && items != null && items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].AffixId == affixId)
                    {
                        ItemIcon_OnItemButtonClicked(items[i], i);
                        return;
                    }
                }
            }
            if (this.OnItemSelected != null)
            {
                this.OnItemSelected(null, -1);
            }
        }

        public void SetItems(List<EquipmentAffix> origItems)
        {
            try
            {
                SetTextAndActive(txtTitle, "Available gems");

                this.items = origItems;

                // Old icons are destroyed first, so indexes from an earlier list no longer apply.
                UIHelper.DestroyChildren(GridItems.transform);

                this.itemsIcons = new List<GemSelectableIconPanel>();

                for (int i = 0; i < this.items.Count; i++)
                {
                    var item = this.items[i];

                    var itemIconGO = Instantiate(ItemIconPrefab);
                    var itemIcon = itemIconGO.GetComponent<GemSelectableIconPanel>();
                    itemIcon.SetCurrentItem(item, i);
                    itemIcon.transform.SetParent(GridItems.transform);
                    // The scale is reset after reparenting because SetParent keeps the world
                    // transform by default.
                    itemIcon.transform.localScale = new Vector3(1f, 1f, 1f);

                    itemIcon.OnItemButtonClicked += new GemSelectableIconPanel.OnItemButtonClickedDelegate(ItemIcon_OnItemButtonClicked);

                    this.itemsIcons.Add(itemIcon);
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void UnselectAll()
        {
            for (int i = 0; i < this.itemsIcons.Count; i++)
            {
                this.itemsIcons[i].IsSelected = false;
            }
        }

        /// <summary>
        /// An out-of-range index, such as one from before the list shrank, throws inside the try
        /// and is only written to the Unity log; the event is then not raised.
        /// </summary>
        private void ItemIcon_OnItemButtonClicked(EquipmentAffix item, int itemIdx)
        {
            try
            {
                UnselectAll();
                this.itemsIcons[itemIdx].IsSelected = true;

                if (this.OnItemSelected != null)
                {
                    this.OnItemSelected(item, itemIdx);
                }
            }
            catch (System.Exception ex)
            {
                Debug.Log("Error: " + ex);
            }
        }
        
    }
}
