using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Controls;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// The base of the scenes where the player spends gold and arcane stones.
    /// </summary>
    public abstract class ShopBaseScene : BaseUIScene
    {
        private const string ScenesIssue = "The menu scenes work: About, Act selection, Act complete, Ally hiring";

        protected ConfirmDialog confirmIapDlg;
        public AudioSource sfxCoins;

        protected override string SceneMusic { get { throw new NotImplementedException(ScenesIssue); } }

        /// <summary>
        /// Shows the slot's gold and arcane stones.
        /// </summary>
        protected void UpdateCurrentGold(bool animateGold, bool animateArcanes) { throw new NotImplementedException(ScenesIssue); }

        protected void ConfirmIapDlg_ConfirmDialogClosed(ConfirmDialog dlg, bool result) { throw new NotImplementedException(ScenesIssue); }
    }
}
