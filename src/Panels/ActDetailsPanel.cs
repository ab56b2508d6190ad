using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;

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

        public Text txtNumber;
        public Text txtDescription;
        public Text txtCompleted;
        public Button btnConfirm;
        public Button btnPurchase;

        private GameActInfo act;

        /// <summary>
        /// Shows the act; a completed act shows its figures. Confirm is offered for an act that is
        /// bought and in the game, purchase for one not bought.
        /// </summary>
        public void SetCurrentItem(GameActInfo act)
        {
            this.act = act;
            SetText(txtNumber, "Act " + act.Number);
            SetText(txtDescription, act.Description);

            string completed = string.Empty;
            if (act.IsCompleted)
            {
                completed = "Primary Quests: " + act.CompletedPrimaryQuests + "/" + act.PrimaryQuestIds.Count
                    + "\nSide Quests: " + act.CompletedSideQuests + "/" + act.SideQuestIds.Count
                    + "\nMercenary Tasks: " + act.CompletedMercenaryQuests + "/" + act.MercenaryQuestIds.Count
                    + "\nFights Won: " + act.CompletedFightQuests + "/" + act.FightQuestIds.Count
                    + "\nEnemies Killed: " + act.EnemiesKilled.ToString("#,##0")
                    + "\nPlay Time: " + UIHelper.GetPlayTimeString(act.CompletedPlayTimeTicks);
            }
            SetTextAndActive(txtCompleted, completed);

            SetActive(btnConfirm, act.IsEnabled && !act.IsNotAvailableInGame);
            SetActive(btnPurchase, !act.IsEnabled);
        }

        /// <summary>
        /// Begins the act; an act not bought begins nothing, whether its button is shown or not.
        /// </summary>
        public void ButtonConfirmClick()
        {
            if (ButtonConfirmClicked != null && act.IsEnabled)
                ButtonConfirmClicked(act);
        }

        public void ButtonPurchaseClick()
        {
            if (ButtonPurchaseClicked != null)
                ButtonPurchaseClicked(act);
        }
    }
}
