/*
 * Shows one item in its detail panel in a caller-chosen mode. The window hides itself when the
 * panel's single button is pressed.
 */
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class EquipmentCompareWindow : BaseUIWindow
  {
    private GameCardEquipment Item;

    public EquipmentDetailsPanel DetailsPanel;

    protected override void Start()
    {
      base.Start();

      InitGUI();
    }

    private void InitGUI()
    {
      // Subscribed in Start, so clicks before Start has run are not handled.
      DetailsPanel.ButtonSingleClicked += DetailsPanel_ButtonSingleClicked;
    }

    private void DetailsPanel_ButtonSingleClicked(GameCardEquipment item, int itemIdx)
    {
      Hide();
    }

    public void SetCurrentItem(EquipmentDetailsPanel.EquipmentDetailsModes mode, GameCardEquipment item)
    {
      Item = item;

      // The mode is set before the item because the panel reads it while filling the card.
      DetailsPanel.SetCurrentMode(mode);
      DetailsPanel.SetCurrentItem(Item, 0);
    }
  }
}
