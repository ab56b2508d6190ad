using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// The base of the game's scenes: music, screen scaling, navigation, dialogs and rewarded
    /// videos.
    /// </summary>
    public abstract class BaseUIScene : BaseUI
    {
        public enum ConfirmDialogSizes { Medium }

        // The scenes the menus lead to; the main menu and the marketplace are not in this build.
        private const string MainMenuSceneName = "MainMenuScene";
        private const string GameSceneName = "GameScene";
        private const string MarketplaceSceneName = "MarketplaceScene";

        // The pulse of AnimateTexts: up to 1.3 times the size and back, in 5 steps each way of
        // 0.04 seconds (a little under half a second in all).
        private const float PulseScale = 1.3f;
        private const int PulseSteps = 5;
        private const float PulseStepSeconds = 0.04f;

        /// <summary>
        /// The dialog CreateConfirmDialog copies.
        /// </summary>
        public ConfirmDialog confirmDialogPrefab;

        /// <summary>
        /// The music the scene plays.
        /// </summary>
        protected abstract string SceneMusic { get; }

        /// <summary>
        /// Makes sure a game is loaded, plays the scene's music and, on a screen wider than 16:9,
        /// sets each canvas's scaling.
        /// </summary>
        public virtual void Start()
        {
            if (XQContext.Slot == null) XQContext.StartGame();

            PlayMusic();

            // Wider than 16:9, in whole numbers: width / height > 16 / 9.
            if (Screen.width * 9 > Screen.height * 16)
            {
                foreach (CanvasScaler scaler in GetComponentsInChildren<CanvasScaler>(true))
                {
                    scaler.matchWidthOrHeight = GetHighRatioScaler(scaler.gameObject.name);
                }
            }
        }

        /// <summary>
        /// The music plays from Resources/Music/{SceneMusic} through an audio source on the scene
        /// object; with no such file the clip is null and nothing is heard.
        /// </summary>
        private void PlayMusic()
        {
            AudioSource music = GetComponent<AudioSource>();
            if (music == null)
                music = gameObject.AddComponent<AudioSource>();
            music.clip = Resources.Load<AudioClip>("Music/" + SceneMusic);
            music.Play();
        }

        /// <summary>
        /// The scaling of the named canvas on a screen wider than 16:9 (the canvas scaler's match
        /// between width, 0, and height, 1).
        /// </summary>
        protected virtual float GetHighRatioScaler(string canvasName)
        {
            // An even blend of width and height for every canvas.
            return .5f;
        }

        /// <summary>
        /// Back to the main menu.
        /// </summary>
        public virtual void ButtonBackClicked()
        {
            NavigateTo(MainMenuSceneName, false);
        }

        protected virtual void HandleRewardVideoResult(UnityEngine.Monetization.ShowResult showResult)
        {
            LogHelper.LogDebug("Rewarded video result: " + showResult);
        }

        protected void HandleException(Exception ex)
        {
            LogHelper.LogException(ex);
        }

        /// <summary>
        /// Loads the scene, on top of the loaded ones when additive, else in their place.
        /// </summary>
        protected void NavigateTo(string sceneName, bool additive)
        {
            SceneManager.LoadScene(sceneName, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
        }

        protected void NavigateToGameScene(bool additive)
        {
            NavigateTo(GameSceneName, additive);
        }

        /// <summary>
        /// Opens the marketplace on top of the current scene, so that closing it comes back here.
        /// </summary>
        protected void OpenMarketplace()
        {
            NavigateTo(MarketplaceSceneName, true);
        }

        /// <summary>
        /// A short pulse of the text's size, ending at its normal size.
        /// </summary>
        protected IEnumerator AnimateTexts(Text txt)
        {
            for (int i = 1; i <= PulseSteps; i++)
            {
                SetScale(txt, 1f + (PulseScale - 1f) * i / PulseSteps);
                yield return new WaitForSeconds(PulseStepSeconds);
            }
            for (int i = PulseSteps - 1; i >= 0; i--)
            {
                SetScale(txt, 1f + (PulseScale - 1f) * i / PulseSteps);
                yield return new WaitForSeconds(PulseStepSeconds);
            }
        }

        private static void SetScale(Text txt, float scale)
        {
            txt.transform.localScale = new Vector3(scale, scale, 1f);
        }

        /// <summary>
        /// Shows the rewarded video of the placement, then handles its result.
        /// </summary>
        protected void AdShowRewardedVideo(string placementId)
        {
            UnityEngine.Monetization.Monetization.Show(placementId, HandleRewardVideoResult);
        }

        /// <summary>
        /// A confirm dialog copied from the scene's dialog prefab, placed under the scene, with its
        /// texts set; the caller shows it. Medium is the only size, the prefab's.
        /// </summary>
        protected ConfirmDialog CreateConfirmDialog(string title, string message, ConfirmDialogSizes size)
        {
            ConfirmDialog dlg = Instantiate(confirmDialogPrefab, transform);
            dlg.SetTexts(title, message);
            return dlg;
        }

        protected void DestroyDialog(ConfirmDialog dlg)
        {
            Destroy(dlg.gameObject);
        }
    }
}
