/*
 * Shows an item's socket slots and the gem icons in them. When there is no item or the item has no
 * slots, the whole panel is hidden. Otherwise every slot and gem image is reset, then the first
 * SuffixesSlots slots and one gem per Suffixes entry are switched on. Indexes past the assigned
 * lists and null entries are skipped.
 */
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class EquipmentAffixesPanel : BaseUI
  {
    public List<GameObject> Slots;
    public List<Image> Gems;

    public void SetCurrentItem(GameCardEquipment equip)
    {
      try
      {
        if (equip != null && equip.SuffixesSlots > 0)
        {
          gameObject.SetActive(true);

          for (int i = 0; i < Slots.Count; i++)
          {
            if (Slots[i] != null)
              Slots[i].SetActive(false);
          }

          for (int i = 0; i < Gems.Count; i++)
          {
            if (Gems[i] != null)
            {
              Gems[i].gameObject.SetActive(false);
              // Clearing the sprite stops a gem from a previously shown item lingering.
              Gems[i].sprite = null;
            }
          }

          for (int i = 0; i < equip.SuffixesSlots; i++)
          {
            if (i < Slots.Count && Slots[i] != null)
            {
              Slots[i].SetActive(true);
            }
          }


          // Gems follow Suffixes while slots follow SuffixesSlots; for example, 3 slots with 1
          // suffix shows three slots and one gem.
          for (int i = 0; i < equip.Suffixes.Count; i++)
          {
            if (i < Gems.Count && Gems[i] != null)
            {
              Gems[i].gameObject.SetActive(true);
              Gems[i].sprite = LevelPrefabs.GetGemIcon(equip.Suffixes[i]);
            }
          }
        }
        else
        {
          gameObject.SetActive(false);
        }
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }
  }
}
