/*
 * Fills an item card with name, rarity, icon, price, category, primary attribute, requirements,
 * sockets and affixes, and chooses the action buttons from Mode. SetCurrentMode must come before
 * SetCurrentItem, since the mode only takes effect when the item is loaded. A null item hides the
 * title, name and stats bars and every button. Requirements and equippability are judged against
 * the global XQContext.Hero. The buttons only raise their events with the stored item and index;
 * subscribers decide what each action does.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class EquipmentDetailsPanel : BaseUI
  {
    /// <summary>
    /// Stays MarketBuy until SetCurrentMode changes it.
    /// </summary>
    public EquipmentDetailsModes Mode = EquipmentDetailsModes.MarketBuy;

    /// <summary>
    /// Stored so the button events can hand them back to subscribers.
    /// </summary>
    [HideInInspector] public GameCardEquipment Item;
    [HideInInspector] public int ItemIdx;

    public GameObject TitleBar;
    public GameObject StatsBar;
    public GameObject NameBar;
    public Text txtHeaderTitle;
    public Text txtItemName;
    public Text txtItemCategory;
    public Text txtGoldCost;
    public Text txtRarity;
    public Image imgRarity;
    public Image imgItemIcon;
    public Image imgItemIconHolder;
    public Image imgItemUnidentified;
    public Image imgGoldIcon;

    public GameObject pnlPrimaryAttribute;
    public Text txtPrimaryAttribute;
    public Text txtDurability;
    public Text txtRequirements;
    public Text txtAttributes;

    public GameObject equipRequirementsPanel;
    public Text txtEquipStatsRequirements;

    public EquipmentAffixesPanel affixesPanel;

    public Button btnSingle;
    public Button btnDoubleLeft;
    public Button btnDoubleRight;

    public delegate void ButtonDoubleLeftClickedDelegate(GameCardEquipment item, int itemIdx);
    public delegate void ButtonDoubleRightClickedDelegate(GameCardEquipment item, int itemIdx);
    public delegate void ButtonSingleClickedDelegate(GameCardEquipment item, int itemIdx);

    public event ButtonSingleClickedDelegate ButtonSingleClicked;
    public event ButtonDoubleLeftClickedDelegate ButtonDoubleLeftClicked;
    public event ButtonDoubleRightClickedDelegate ButtonDoubleRightClicked;

    /// <summary>
    /// Modes with no branch below, such as GamePickup, EquippedNoActions and SocketsNoActions, show
    /// no action button.
    /// </summary>
    public enum EquipmentDetailsModes
    {
      MarketBuy,
      MarketSell,
      MarketRepair,
      MarketBuyBack,
      HeroManagementInventory,
      HeroManagementEquipped,
      GamePickup,
      CompareEquipped,
      EquippedNoActions,
      SocketsNoActions
    }

    public void SetCurrentMode(EquipmentDetailsModes mode)
    {
      this.Mode = mode;
    }

    public void SetCurrentItem(GameCardEquipment equip, int itemIdx)
    {
      try
      {
        this.Item = equip;
        this.ItemIdx = itemIdx;

        SetActive(TitleBar, equip != null);
        SetActive(NameBar, equip != null);
        SetActive(StatsBar, equip != null);

        // All buttons start hidden; each mode branch turns on only the ones it needs.
        SetActive(btnDoubleLeft, false);
        SetActive(btnDoubleRight, false);
        SetActive(btnSingle, false);

        if (equip != null)
        {
          SetText(txtItemName, equip.Name);

          txtRarity.color = CardsHelper.GetColorByRarity(equip.Rarity);
          txtRarity.text = CardsHelper.GetRarityName(equip.Rarity);

          // The rarity frame is only loaded when an icon image is assigned, so imgRarity must also
          // be assigned in that case.
          if (imgItemIcon != null)
          {
            // Any rarity not matched below, including the lowest, falls back to "rarity-A".
            string rarityDesc = "rarity-A";

            if (equip.Rarity == XQConsts.EquipRarities.B_Uncommon)
              rarityDesc = "rarity-B";
            else if (equip.Rarity == XQConsts.EquipRarities.C_Rare)
              rarityDesc = "rarity-C";
            else if (equip.Rarity == XQConsts.EquipRarities.D_Heroic)
              rarityDesc = "rarity-D";
            else if (equip.Rarity == XQConsts.EquipRarities.E_Legendary)
              rarityDesc = "rarity-E";
            else if (equip.Rarity == XQConsts.EquipRarities.F_Unique)
              rarityDesc = "rarity-F";

            imgRarity.sprite = Resources.Load<Sprite>("Icons/Rarity/" + rarityDesc);

            imgItemIcon.sprite = LevelPrefabs.GetEquipmentIcon(equip);
            // With no icon found, the icon, its holder and the rarity frame are hidden together.
            if (imgItemIcon.sprite == null)
            {
              SetActive(imgRarity, false);
              SetActive(imgItemIcon, false);
              SetActive(imgItemIconHolder, false);
            }
            else
            {
              SetActive(imgRarity, true);
              SetActive(imgItemIcon, true);
              SetActive(imgItemIconHolder, true);
            }
          }

          if (imgItemUnidentified != null)
          {
            SetActive(imgItemUnidentified, equip.IsUnidentified);
          }

          if (Mode == EquipmentDetailsModes.CompareEquipped || Mode == EquipmentDetailsModes.EquippedNoActions)
          {
            SetText(this.txtHeaderTitle, "Currently equipped");
          }
          else
          {
            SetText(this.txtHeaderTitle, "Equipment details");
          }

          if (Mode == EquipmentDetailsModes.GamePickup)
          {
            SetActive(imgGoldIcon, false);
            SetActive(txtGoldCost, false);
          }
          else
          {
            SetActive(imgGoldIcon, true);
            SetActive(txtGoldCost, true);
          }

          // Repair mode shows RepairCost, sell and buy-back modes show SellCost, and all others
          // show GoldCost or "???" when unidentified. "#,##0" groups thousands, so 12500 shows as
          // "12,500".
          if (Mode == EquipmentDetailsModes.MarketRepair)
            SetText(txtGoldCost, equip.RepairCost.ToString("#,##0"));
          else if (Mode == EquipmentDetailsModes.MarketSell || Mode == EquipmentDetailsModes.MarketBuyBack)
            SetText(txtGoldCost, equip.SellCost.ToString("#,##0"));
          else
          {
            if (equip.IsUnidentified)
              SetText(txtGoldCost, "???");
            else
              SetText(txtGoldCost, equip.GoldCost.ToString("#,##0"));
          }

          SetText(txtItemCategory, CardsHelper.GetEquipmentCategoryName(equip));

          string primaryAttrDesc = CardsHelper.GetEquipPrimaryAttributeDesc(equip);
          SetTextAndActive(txtPrimaryAttribute, primaryAttrDesc);
          SetActive(pnlPrimaryAttribute, !string.IsNullOrEmpty(primaryAttrDesc));

          string stringRequirements = string.Empty;
          // A level requirement is listed only above level 1; the flag passed in tells
          // GetStatsText whether the current hero meets it.
          if (equip.MinHeroLevel > 1)
          {
            stringRequirements = CardsHelper.GetStatsText(XRes.GetString("heroStatLevel"),
              "" + equip.MinHeroLevel,
              (XQContext.Hero.CharLevel >= equip.MinHeroLevel));
          }

          // Stat requirements are appended after the level part with a comma, and the combined
          // text gets its label and colour only when it is not empty.
          string reqStats = CardsHelper.GetStatsString(XQContext.Hero, equip.RequiredStats);
          if (!string.IsNullOrEmpty(reqStats))
          {
            if (!string.IsNullOrEmpty(stringRequirements))
              stringRequirements += ", ";

            stringRequirements += reqStats;
          }
          if (!string.IsNullOrEmpty(stringRequirements))
          {
            stringRequirements = "<color=#8b846b>" + XRes.GetString("equipRequirements") + " " + stringRequirements + "</color>";
          }

          SetTextAndActive(txtRequirements, stringRequirements);

          // The affixes panel hides itself when the item has no socket slots.
          this.affixesPanel.SetCurrentItem(equip);

          string affixesDesc = CardsHelper.GetEquipAffixesDesc(equip);
          string msgDetails = "<color=#fcb31a>" + affixesDesc + "</color>";
          SetTextAndActive(txtAttributes, msgDetails);

          // The requirements panel stays hidden unless the inventory branch below shows it.
          SetActive(equipRequirementsPanel, false);

          if (Mode == EquipmentDetailsModes.MarketBuy)
          {
            SetActive(btnSingle, true);
            UIHelper.SetButtonText(btnSingle, XRes.GetString("itemPurchase"));
          }
          else if (Mode == EquipmentDetailsModes.MarketRepair)
          {
            SetActive(btnSingle, true);

            UIHelper.SetButtonText(btnSingle, XRes.GetString("itemRepair"));
          }
          else if (Mode == EquipmentDetailsModes.MarketSell)
          {
            SetActive(btnSingle, true);
            UIHelper.SetButtonText(btnSingle, XRes.GetString("itemSell"));
          }
          else if (Mode == EquipmentDetailsModes.MarketBuyBack)
          {
            SetActive(btnSingle, true);
            UIHelper.SetButtonText(btnSingle, "Buy Back");
          }
          else if (Mode == EquipmentDetailsModes.HeroManagementEquipped)
          {
            // Items in the default category get no unequip button.
            if (equip.EquipmentCategory != XQConsts.EquipCategories.A_Default)
            {
              SetActive(btnSingle, true);
              UIHelper.SetButtonText(btnSingle, XRes.GetString("itemUnequip"));
            }
          }
          else if (Mode == EquipmentDetailsModes.HeroManagementInventory)
          {
            if (equip.IsUnidentified)
            {
              txtEquipStatsRequirements.text = "Unidentified items cannot be equipped";

              SetActive(txtEquipStatsRequirements, true);
              SetActive(equipRequirementsPanel, true);
            }
            else
            {
              // An equippable item gets Equip on the right button; otherwise the panel shows the
              // requirements text built above.
              if (CardsHelper.IsEquipmentEquippable(equip, XQContext.Hero))
              {
                SetActive(btnDoubleRight, true);
                UIHelper.SetButtonText(btnDoubleRight, XRes.GetString("itemEquip"));
              }
              else
              {
                txtEquipStatsRequirements.text = stringRequirements;

                SetActive(txtEquipStatsRequirements, true);
                SetActive(equipRequirementsPanel, true);
              }
            }

            // Compare is offered only when the hero already has an item in this item's slot; the
            // label is set either way.
            XQConsts.EquipSlots slot = LevelHelper.GetEquipmentSlot(equip);
            GameCardEquipment currentInSlot = XQContext.Hero.EquipmentSlots.Get(slot);
            bool showBtnCompare = currentInSlot != null;
            SetActive(btnDoubleLeft, showBtnCompare);
            UIHelper.SetButtonText(btnDoubleLeft, XRes.GetString("itemCompare"));
          }
          else if (Mode == EquipmentDetailsModes.CompareEquipped)
          {
            SetActive(btnSingle, true);
            UIHelper.SetButtonText(btnSingle, XRes.GetString("stdClose"));
          }
        }
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }

    /// <summary>
    /// Each click handler passes the stored item and index; nothing happens when no one has
    /// subscribed.
    /// </summary>
    public void BtnDoubleLeftClicked()
    {
      if (ButtonDoubleLeftClicked != null)
        ButtonDoubleLeftClicked(this.Item, this.ItemIdx);
    }

    public void BtnDoubleRightClicked()
    {
      if (ButtonDoubleRightClicked != null)
        ButtonDoubleRightClicked(this.Item, this.ItemIdx);
    }

    public void BtnSingleClicked()
    {
      if (ButtonSingleClicked != null)
        ButtonSingleClicked(this.Item, this.ItemIdx);
    }
  }
}
