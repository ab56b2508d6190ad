/*
 * Builds a grid of equipment entries from a list and keeps a single selection across them. SetMode
 * must be called before SetItems, because the stored list type picks the title and is passed to
 * each entry for its cost display. SetItems replaces the grid with one instantiated prefab per
 * card and subscribes to each entry's click. Clicks and the SelectItemAtIndex, SelectFirstItem and
 * TrySelectItem methods all route through ItemIcon_OnItemButtonClicked, which clears every
 * highlight, marks the chosen entry and raises OnItemSelected. The items and itemsIcons lists
 * share indexes, so position i in one is entry i in the other.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Scenes;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class EquipmentListPanel : BaseUI
    {
        /// <summary>
        /// The value is passed down to each entry, where only MarketSell and MarketBuyBack change
        /// how cost is shown. Here, MarketPurchase, MarketSell and MarketBuyBack each get their own
        /// title and every other type shares one.
        /// </summary>
        public enum ItemsListTypes
        {
            Inventory,
            MarketPurchase,
            MarketSell,
            MarketRepair,
            MarketBuyBack,
            SocketsInfuse,
            SocketsExtract,
            Identify,
        }

        public delegate void OnItemSelectedDelegate(GameCardEquipment item, int itemIdx);
        public event OnItemSelectedDelegate OnItemSelected;

        public GridLayoutGroup GridItems;
        public GameObject ItemIconPrefab;
        public Text txtTitle;

        private ItemsListTypes listType;
        private List<GameCardEquipment> items;
        private List<EquipmentListItemPanel> itemsIcons;

        public void SetMode(ItemsListTypes lt)
        {
            this.listType = lt;
        }

        /// <summary>
        /// Returns false without raising anything for a negative or out-of-range index, or before
        /// SetItems has run; with 3 items, index 3 fails.
        /// </summary>
        public bool SelectItemAtIndex(int selectedItemIdx)
        {
            if (items != null && selectedItemIdx >= 0 && items.Count > selectedItemIdx)
            {
                ItemIcon_OnItemButtonClicked(items[selectedItemIdx], selectedItemIdx);
                return true;
            }
            return false;
        }

        /// <summary>
        /// With an empty or unset list, listeners still get (null, -1), so they can clear their own
        /// detail views.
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
        /// Matches by EquipmentType, not by identity, so it selects the first entry of the same
        /// type even if that is a different card. When nothing matches, no event is raised.
        /// </summary>
        public bool TrySelectItem(GameCardEquipment item)
        {
            if (item != null && items != null && items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].EquipmentType == item.EquipmentType)
                    {
                        ItemIcon_OnItemButtonClicked(items[i], i);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// When no card id matches, falls back to selecting the first item so listeners still get
        /// an event, but the method still returns false.
        /// </summary>
        public bool TrySelectItem(string cardId)
        {
            if (cardId != null && items != null && items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].AssignedCardId == cardId)
                    {
                        ItemIcon_OnItemButtonClicked(items[i], i);
                        return true;
                    }
                }
            }
            SelectFirstItem();
            return false;
        }

        public void SetItems(List<GameCardEquipment> origItems)
        {
            try
            {
                if (listType == ItemsListTypes.MarketPurchase)
                {
                    SetTextAndActive(txtTitle, "Equipment for sale");
                }
                else if (this.listType == ItemsListTypes.MarketSell)
                {
                    SetTextAndActive(txtTitle, "Inventory");
                }
                else if (this.listType == ItemsListTypes.MarketBuyBack)
                {
                    SetTextAndActive(txtTitle, "Buy Back");
                }
                else
                {   
                    SetTextAndActive(txtTitle, "Available equipment");
                }

                this.items = origItems;

                // Old entries are destroyed before the new ones are built, so indexes from an
                // earlier list no longer apply.
                UIHelper.DestroyChildren(GridItems.transform);

                this.itemsIcons = new List<EquipmentListItemPanel>();

                for (int i = 0; i < this.items.Count; i++)
                {
                    var item = this.items[i];

                    var itemIconGO = Instantiate(ItemIconPrefab);
                    var itemIcon = itemIconGO.GetComponent<EquipmentListItemPanel>();
                    itemIcon.SetCurrentItem(item, i, this.listType);
                    // SetParent keeps the world transform by default, which can change the local
                    // scale, so the scale is reset to 1 after reparenting.
                    itemIcon.transform.SetParent(GridItems.transform);
                    itemIcon.transform.localScale = new Vector3(1f, 1f, 1f);

                    itemIcon.OnItemButtonClicked += new EquipmentListItemPanel.OnItemButtonClickedDelegate(ItemIcon_OnItemButtonClicked);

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
        /// Returns the index of the first highlighted entry, or -1 when none is selected or no
        /// items have been set.
        /// </summary>
        public int GetSelectedIndex()
        {
            if (itemsIcons != null)
            {
                for (int i = 0; i < itemsIcons.Count; i++)
                {
                    if (itemsIcons[i].IsSelected)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Takes the base GameCard type, which the delegate conversion allows, and casts back to
        /// GameCardEquipment for OnItemSelected. An out-of-range index throws inside the try and is
        /// only written to the Unity log.
        /// </summary>
        private void ItemIcon_OnItemButtonClicked(GameCard item, int itemIdx)
        {
            try
            {
                UnselectAll();
                this.itemsIcons[itemIdx].IsSelected = true;

                if (this.OnItemSelected != null)
                {
                    this.OnItemSelected((GameCardEquipment)item, itemIdx);
                }
            }
            catch (System.Exception ex)
            {
                Debug.Log("Error: " + ex);
            }
        }
        
    }
}
