using System;
using System.Collections;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Controls;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// The base of the game's scenes: music, screen scaling, navigation, dialogs and rewarded
    /// videos.
    /// </summary>
    public abstract class BaseUIScene : BaseUI
    {
        private const string ScenesIssue = "The menu scenes work: About, Act selection, Act complete, Ally hiring";

        public enum ConfirmDialogSizes { Medium }

        /// <summary>
        /// The music the scene plays.
        /// </summary>
        protected abstract string SceneMusic { get; }

        public virtual void Start() { throw new NotImplementedException(ScenesIssue); }

        /// <summary>
        /// The scaling of the named canvas on a screen wider than 16:9.
        /// </summary>
        protected virtual float GetHighRatioScaler(string canvasName) { throw new NotImplementedException(ScenesIssue); }

        public virtual void ButtonBackClicked() { throw new NotImplementedException(ScenesIssue); }

        protected virtual void HandleRewardVideoResult(UnityEngine.Monetization.ShowResult showResult) { throw new NotImplementedException(ScenesIssue); }

        protected void HandleException(Exception ex) { throw new NotImplementedException(ScenesIssue); }

        protected void NavigateTo(string sceneName, bool additive) { throw new NotImplementedException(ScenesIssue); }

        protected void NavigateToGameScene(bool additive) { throw new NotImplementedException(ScenesIssue); }

        protected void OpenMarketplace() { throw new NotImplementedException(ScenesIssue); }

        protected IEnumerator AnimateTexts(Text txt) { throw new NotImplementedException(ScenesIssue); }

        protected void AdShowRewardedVideo(string placementId) { throw new NotImplementedException(ScenesIssue); }

        protected ConfirmDialog CreateConfirmDialog(string title, string message, ConfirmDialogSizes size) { throw new NotImplementedException(ScenesIssue); }

        protected void DestroyDialog(ConfirmDialog dlg) { throw new NotImplementedException(ScenesIssue); }
    }
}
