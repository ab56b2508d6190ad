using System;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// One act's details, with the button that begins it or buys it.
    /// </summary>
    public class ActDetailsPanel : BaseUI
    {
        public delegate void ButtonConfirmClickedDelegate(GameActInfo act);
        public delegate void ButtonPurchaseClickedDelegate(GameActInfo act);
        public event ButtonConfirmClickedDelegate ButtonConfirmClicked;
        public event ButtonPurchaseClickedDelegate ButtonPurchaseClicked;

        public void SetCurrentItem(GameActInfo act)
        {
            throw new NotImplementedException("The menu scenes work: About, Act selection, Act complete, Ally hiring");
        }
    }
}
