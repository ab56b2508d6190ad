using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// A row of the act list: number, description and state, or a purchase button for an act not
    /// yet bought.
    /// </summary>
    public class ActListItemPanel : BaseUI
    {
        public delegate void OnPurchaseButtonClickedDelegate(GameActInfo act);
        public event OnPurchaseButtonClickedDelegate OnPurchaseButtonClicked;

        public Text txtNumber;
        public Text txtDescription;
        public Text txtState;
        public Button btnPurchase;

        private GameActInfo act;

        /// <summary>
        /// The state shown is the first that applies: coming soon (not in the game yet), the
        /// purchase button (not bought), current, completed.
        /// </summary>
        public void SetCurrentItem(GameActInfo act)
        {
            this.act = act;
            SetText(txtNumber, "Act " + act.Number);
            SetText(txtDescription, act.Description);

            string state = string.Empty;
            bool purchase = false;
            if (act.IsNotAvailableInGame)
                state = "Coming soon";
            else if (!act.IsEnabled)
                purchase = true;
            else if (act.IsCurrent)
                state = "Current";
            else if (act.IsCompleted)
                state = "Completed";

            SetTextAndActive(txtState, state);
            SetActive(btnPurchase, purchase);
        }

        public void ButtonPurchaseClick()
        {
            if (OnPurchaseButtonClicked != null)
                OnPurchaseButtonClicked(act);
        }
    }
}
