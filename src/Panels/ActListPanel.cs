using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// The list of acts, a row each, with a purchase button on the acts not yet bought.
    /// </summary>
    public class ActListPanel : BaseUI
    {
        public delegate void OnPurchaseItemClickedDelegate(GameActInfo act);
        public event OnPurchaseItemClickedDelegate OnPurchaseItemClicked;

        public Transform listItems;
        public ActListItemPanel itemPrefab;

        /// <summary>
        /// Replaces the rows with one per act, in the list's order.
        /// </summary>
        public void LoadItems(List<GameActInfo> acts)
        {
            UIHelper.DestroyChildren(listItems);
            foreach (GameActInfo act in acts)
            {
                ActListItemPanel row = Instantiate(itemPrefab, listItems);
                row.SetCurrentItem(act);
                row.OnPurchaseButtonClicked += Row_OnPurchaseButtonClicked;
            }
        }

        private void Row_OnPurchaseButtonClicked(GameActInfo act)
        {
            if (OnPurchaseItemClicked != null)
                OnPurchaseItemClicked(act);
        }
    }
}
