/*
 * Runs the ally hiring screen and unloads its own scene when Back is pressed. It fetches the
 * allies for hire at the running game scene's location, or at a fixed base location when no game
 * scene exists. Next and previous buttons step through them with wrap-around, showing each one in
 * the stats panel and display environment. Hiring checks gold and arcane stones against the ally's
 * costs, then either asks for confirmation or offers the marketplace. On confirmation it hires
 * through the shared context and zeroes that ally's costs. Closing saves the slot and tells the
 * game scene whether any hire happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Common.XQConsts;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Scenes
{
    public class AllySelectionScene : ShopBaseScene
    {

        #region Unity Inspector variables

        public AllyStatsPanel statsPanel;
        public AllyDisplayEnv displayEnv;

        #endregion

        #region Variables

        /// <summary>
        /// Open hire confirmation dialog; Back is ignored while it is open, and the close handler
        /// clears it.
        /// </summary>
        ConfirmDialog confirmDlg;

        /// <summary>
        /// Index into allies: 0 on start, and wrapped by the next and previous handlers.
        /// </summary>
        int currentIndex;
        List<Ally> allies;
        Ally ally;

        /// <summary>
        /// Set true by any confirmed hire and reported to the game scene when the screen closes.
        /// </summary>
        bool isAllyChanged;

        #endregion

        #region Unity events

        protected override float GetHighRatioScaler(string canvasName)
        {
            // Fixed scale of 1 for every canvas name.
            return 1f;
        }

        public override void Start()
        {
            base.Start();
            isAllyChanged = false;
            InitUIWindow();
        }

        #endregion

        #region Event handlers

        public override void ButtonBackClicked()
        {
            try
            {
                // Back does nothing while the hire dialog or the marketplace offer dialog is open.
                if (confirmDlg != null && confirmDlg.IsOpen) return;
                if (confirmIapDlg != null && confirmIapDlg.gameObject.activeInHierarchy && confirmIapDlg.IsOpen) return;

                // The slot is saved before this object is destroyed and its scene unloaded.
                SaveData();

                Destroy(gameObject);
                SceneManager.UnloadSceneAsync("AllySelectionScene");

                // Tells the game scene, when one is running, whether a hire happened, so it can
                // react only if the party changed.
                if (GameScene.Instance != null)
                {
                    GameScene.Instance.HandleAlliesSelectionClosed(isAllyChanged);
                }
            }
            catch (Exception ex) { HandleException(ex); }
        }

        #endregion

        #region Methods

        void InitUIWindow()
        {
            UpdateCurrentGold(false, false);

            statsPanel.HireAllyClicked += StatsPanel_HireAllyClicked;

            if (GameScene.Instance != null)
            {
                // The hire list depends on location and hero level; outside a game scene the fixed
                // "A2BASE" location is used.
                allies = LevelHelper.GetAlliesForHire(GameScene.Instance.SceneLocationId, XQContext.Hero.CharLevel);
            }
            else
            {
                allies = LevelHelper.GetAlliesForHire("A2BASE", XQContext.Hero.CharLevel);
            }
            currentIndex = 0;
            UpdateCurrentAlly();

        }

        void UpdateCurrentAlly()
        {
            try
            {
                // An out-of-range index, including any index into an empty list, leaves ally null,
                // and both panels are given null.
                if (currentIndex >= 0 && currentIndex < allies.Count)
                {
                    ally = allies[currentIndex];
                }
                else
                {
                    ally = null;
                }

                statsPanel.SetCurrentCharacter(ally);

                displayEnv.SetAlly(ally);
            }
            catch (Exception ex) { HandleException(ex); }
        }


        void SaveData()
        {
            if (GameScene.Instance != null)
            {
                // The game scene's location is stored in the slot before saving, so the save
                // records where the hire screen was opened.
                XQContext.Slot.LocationId = GameScene.Instance.SceneLocationId;
            }
            XQContext.SaveCurrentSlot(SlotSaveTypes.GameHireAllies);
        }

        public void NextAllyClicked()
        {
            try
            {
                // Wraps forward: with 3 allies, index 2 goes to 0.
                currentIndex++;
                if (currentIndex >= allies.Count)
                {
                    currentIndex = 0;
                }
                UpdateCurrentAlly();
            }
            catch (Exception ex) { HandleException(ex); }
        }

        public void PrevAllyClicked()
        {
            try
            {
                // Wraps backward: with 3 allies, index 0 goes to 2; with an empty list it becomes
                // -1, and UpdateCurrentAlly then sets ally to null.
                currentIndex--;
                if (currentIndex < 0)
                {
                    currentIndex = allies.Count - 1;
                }
                UpdateCurrentAlly();
            }
            catch (Exception ex) { HandleException(ex); }
        }

        private void StatsPanel_HireAllyClicked()
        {
            try
            {
                if (ally != null)
                {
                    // When both costs are zero, the dialog is skipped and the close handler is
                    // called directly with no dialog and a true result.
                    if (ally.HireGoldCost == 0 && ally.HireArcanesCost == 0)
                    {
                        // free? shouldnt happen
                        this.DlgPurchase_ConfirmDialogClosed(null, true);
                    }
                    else if (XQContext.Slot.PlayerGold >= ally.HireGoldCost
                        && XQContext.Slot.PlayerArcanes >= ally.HireArcanesCost)
                    {

                        // Both balances must cover their costs, e.g. an ally costing 500 gold and
                        // 0 stones is hireable with 600 gold and no stones.
                        this.confirmDlg = base.CreateConfirmDialog(XRes.GetString("stdDialogTitle"),
                            GetConfirmHireMessage(ally), BaseUIScene.ConfirmDialogSizes.Medium);
                        this.confirmDlg.ConfirmDialogClosed += new ConfirmDialog.ConfirmDialogClosedDelegate(this.DlgPurchase_ConfirmDialogClosed);
                        this.confirmDlg.Show();
                    }
                    else if (XQContext.IsIAPEnabled())
                    {
                        // Reached when either balance is short; with IAP disabled nothing is shown
                        // and the click has no effect.
                        string msg = "You don't have enough gold or arcane stones.";
                        msg += Environment.NewLine + "Would you like to visit the marketplace?";
                        this.confirmIapDlg = this.CreateConfirmDialog(XRes.GetString("stdDialogTitle"), msg, BaseUIScene.ConfirmDialogSizes.Medium);
                        this.confirmIapDlg.ConfirmDialogClosed += new ConfirmDialog.ConfirmDialogClosedDelegate(this.ConfirmIapDlg_ConfirmDialogClosed);
                        this.confirmIapDlg.Show();
                    }
                }
            }
            catch (Exception ex) { HandleException(ex); }
        }

        /// <summary>
        /// Lists only the costs above zero, joining them with "and", e.g. 1,200 gold and 5 stones
        /// gives "... for 1,200 gold and 5 arcane stones?".
        /// </summary>
        string GetConfirmHireMessage(Ally ally)
        {
            string msg = "Do you want to hire " + ally.Name + Environment.NewLine + " for ";

            if (ally.HireGoldCost > 0)
            {
                msg += ally.HireGoldCost.ToString("#,##0") + " gold";
            }
            if (ally.HireArcanesCost > 0)
            {
                if (ally.HireGoldCost > 0) msg += " and ";
                msg += ally.HireArcanesCost.ToString("#,##0") + " arcane stones";
            }
            msg += "?";
            return msg;
        }

        private void DlgPurchase_ConfirmDialogClosed(ConfirmDialog dlg, bool result)
        {
            try
            {
                if (result)
                {
                    // After a hire the same ally object has zero costs, so hiring it again takes
                    // the no-cost branch without a dialog.
                    XQContext.HireAllyAndActivate(ally);
                    isAllyChanged = true;

                    ally.HireGoldCost = 0;
                    ally.HireArcanesCost = 0;

                    UpdateCurrentGold(true, true);
                    statsPanel.SetCurrentCharacter(ally);
                    sfxCoins.Play();


                    // analytics
                    try
                    {
                        // Analytics errors are swallowed here so they never reach the outer
                        // handler after the hire has already been applied.
                        AnalyticsHelper.LogEvent("Ally_Hired", new Dictionary<string, object> { { "AllyType", ally.AllyType.ToString() } });
                    }
                    catch { }

                }
            }
            catch (Exception ex) { HandleException(ex); }
            finally
            {
                // Runs on confirm, cancel or error; the dialog is destroyed only when one was
                // passed, since the no-cost path passes none.
                confirmDlg = null;
                if (dlg != null)
                {
                    this.DestroyDialog(dlg);
                }
            }
        }

        #endregion

    }
}
