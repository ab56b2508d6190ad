using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// The base of the scenes where the player spends gold and arcane stones.
    /// </summary>
    public abstract class ShopBaseScene : BaseUIScene
    {
        protected ConfirmDialog confirmIapDlg;
        public AudioSource sfxCoins;

        public Text txtGold;
        public Text txtArcanes;

        protected override string SceneMusic { get { return "shop"; } }

        /// <summary>
        /// Shows the slot's gold and arcane stones, pulsing the ones asked for.
        /// </summary>
        protected void UpdateCurrentGold(bool animateGold, bool animateArcanes)
        {
            SetText(txtGold, XQContext.Slot.PlayerGold.ToString("#,##0"));
            SetText(txtArcanes, XQContext.Slot.PlayerArcanes.ToString("#,##0"));

            if (animateGold)
                StartCoroutine(AnimateTexts(txtGold));
            if (animateArcanes)
                StartCoroutine(AnimateTexts(txtArcanes));
        }

        /// <summary>
        /// Closes the offer to visit the marketplace, and opens the marketplace when accepted.
        /// </summary>
        protected void ConfirmIapDlg_ConfirmDialogClosed(ConfirmDialog dlg, bool result)
        {
            DestroyDialog(dlg);
            if (result)
                OpenMarketplace();
        }
    }
}
