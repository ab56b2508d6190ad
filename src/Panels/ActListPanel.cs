using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// The list of acts, a row each, with a purchase button on the acts not yet bought.
    /// </summary>
    public class ActListPanel : BaseUI
    {
        public delegate void OnPurchaseItemClickedDelegate(GameActInfo act);
        public event OnPurchaseItemClickedDelegate OnPurchaseItemClicked;

        public void LoadItems(List<GameActInfo> acts)
        {
            throw new NotImplementedException("The menu scenes work: About, Act selection, Act complete, Ally hiring");
        }
    }
}
