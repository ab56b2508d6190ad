/*
 * Lets the player choose which act to play. On start it builds info for acts one through six and
 * notes the one flagged current. It then gives the list to a list panel and the current act to a
 * details panel, subscribing to their events. Confirming in the details panel starts the chosen
 * act in the shared context and loads the game scene, and both purchase events open the
 * marketplace.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Scenes
{
    public class ActSelectionScene : BaseUIScene
    {

        #region Unity inspector

        public ActListPanel listPanel;
        public ActDetailsPanel detailsPanel;

        #endregion

        #region Variables

        /// <summary>
        /// Info for acts 1 to 6 in order, rebuilt by LoadActs; currentAct always refers to one of
        /// these entries once LoadActs has run.
        /// </summary>
        List<GameActInfo> acts;
        GameActInfo currentAct;

        #endregion

        #region Abstract methods

        protected override string SceneMusic { get { return "main-menu-1"; } }

        #endregion


        #region Override methods

        /// <summary>
        /// Returns a fixed scale of 0.45 for every canvas name in place of the base value.
        /// </summary>
        protected override float GetHighRatioScaler(string canvasName)
        {
            return .45f;
        }

        #endregion


        #region Unity methods

        public override void Start()
        {
            base.Start();
            LoadActs();
            InitUI();
            XQHelper.CleanupMemory();
        }

        IEnumerator StartAutoMode()
        {
            yield return new WaitForSeconds(3);
            gameObject.AddComponent<AutoModeMain>();
            DetailsPanel_ButtonConfirmClicked(currentAct);
        }

        void LoadActs()
        {
            acts = new List<GameActInfo>();
            currentAct = null;
            // Act numbers are one-based, so index 0 loads act 1; if more than one act is flagged
            // current, the last one found wins.
            for (int i = 0; i < 6; i++)
            {
                GameActInfo actInfo = QuestsHelper.GetActInfo(i + 1);
                if (actInfo.IsCurrent) currentAct = actInfo;
                acts.Add(actInfo);
            }

            // Falls back to act 1 so the details panel always receives an act.
            if (currentAct == null)
            {
                LogHelper.LogDebug("WARNING! No current act was found, setting the first act as current.");
                currentAct = acts[0];
            }
        }

        void InitUI()
        {
            // LoadActs must run before this, since the panels receive the acts list and the
            // current act built there.
            listPanel.OnPurchaseItemClicked += ListPanel_OnPurchaseItemClicked;
            listPanel.LoadItems(acts);

            detailsPanel.ButtonConfirmClicked += DetailsPanel_ButtonConfirmClicked;
            detailsPanel.ButtonPurchaseClicked += DetailsPanel_ButtonPurchaseClicked;
            detailsPanel.SetCurrentItem(currentAct);
        }

        void DetailsPanel_ButtonPurchaseClicked(GameActInfo act)
        {
            OpenMarketplace();
        }

        void ListPanel_OnPurchaseItemClicked(GameActInfo act)
        {
            OpenMarketplace();
        }


        /// <summary>
        /// BeginNewAct runs before the scene change so the new act is set up in the context first;
        /// if it throws, the base handler gets the error and no navigation happens.
        /// </summary>
        void DetailsPanel_ButtonConfirmClicked(GameActInfo act)
        {
            try
            {
                XQContext.BeginNewAct(act);
                NavigateToGameScene(false);
            }
            catch (System.Exception ex) { HandleException(ex); }
        }


        #endregion

        #region Methods

        public void ButtonIAPClicked()
        {
            OpenMarketplace();
        }
        public void ButtonHeroManagementClicked()
        {
        }

        #endregion
    }
}
