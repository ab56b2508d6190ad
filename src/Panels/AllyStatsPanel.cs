using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// An ally for hire: name, level and costs, and the hire button.
    /// </summary>
    public class AllyStatsPanel : BaseUI
    {
        public delegate void HireAllyClickedDelegate();
        public event HireAllyClickedDelegate HireAllyClicked;

        public Text txtName;
        public Text txtLevel;
        public Text txtGoldCost;
        public Text txtArcanesCost;
        public Button btnHire;

        /// <summary>
        /// Shows the ally, the arcane stones only when it costs some; null clears the panel and
        /// hides the hire button.
        /// </summary>
        public void SetCurrentCharacter(Ally ally)
        {
            if (ally == null)
            {
                SetText(txtName, string.Empty);
                SetText(txtLevel, string.Empty);
                SetText(txtGoldCost, string.Empty);
                SetTextAndActive(txtArcanesCost, string.Empty);
                SetActive(btnHire, false);
                return;
            }

            SetText(txtName, ally.Name);
            SetText(txtLevel, "Level " + ally.CharLevel);
            SetText(txtGoldCost, ally.HireGoldCost.ToString("#,##0"));
            SetTextAndActive(txtArcanesCost, ally.HireArcanesCost > 0 ? ally.HireArcanesCost.ToString("#,##0") : string.Empty);
            SetActive(btnHire, true);
        }

        public void ButtonHireClick()
        {
            if (HireAllyClicked != null)
                HireAllyClicked();
        }
    }
}
