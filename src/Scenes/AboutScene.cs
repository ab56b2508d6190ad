/*
 * Shows the credits screen: on start it fills one text field with a localized string, and four
 * button handlers each hand a fixed web address to the platform to open. Every handler wraps its
 * work in a try block and only logs a debug message on failure, so a failed lookup or open leaves
 * the scene running.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;


namespace Zenvodor.XQuestARPG1.Scenes
{
    public class AboutScene : BaseUIScene
    {

        #region Indicators

        /// <summary>
        /// Target for the localized credits text; it must be assigned in the inspector, or the
        /// assignment in Start throws and is only logged.
        /// </summary>
        public UnityEngine.UI.Text txtInfo;

        #endregion

        #region Abstract methods

        /// <summary>
        /// Overrides the base scene's music key with the menu track, the same key the act selection
        /// scene returns.
        /// </summary>
        protected override string SceneMusic { get { return "main-menu-1"; } }

        #endregion

        #region Unity methods

        public override void Start()
        {
            // Base setup runs first, then the credits text is filled.
            base.Start();
            try
            {
                txtInfo.text = XRes.GetString("infoCreditsText");
            }
            catch (System.Exception ex) { LogHelper.LogDebug("Error:" + ex); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each link handler passes a fixed address to Application.OpenURL and logs any exception
        /// instead of rethrowing it.
        /// </summary>
        public void ButtonFacebookClick()
        {
            try
            {
                Application.OpenURL("https://www.facebook.com/examplegamepage");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        public void ButtonTwitterClick()
        {
            try
            {
                Application.OpenURL("https://twitter.com/ExampleStudio");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        public void ButtonWebClick()
        {
            try
            {
                Application.OpenURL("https://www.game-site.example");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        public void ButtonInstagramClick()
        {
            try
            {
                Application.OpenURL("https://www.instagram.com/examplestudio");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        #endregion
    }
}
