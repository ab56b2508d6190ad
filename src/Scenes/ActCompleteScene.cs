/*
 * Shows the end-of-act summary and rewards, and offers a rewarded video for a bonus. On start it
 * takes the pending act result from the shared context and clears it there. It reads the newest
 * completed act from the current slot for its stats and quest counts, and writes the reward
 * amounts. When a video finishes, the bonus is added to the slot and saved at once, then added to
 * the held result so the shown totals are redrawn. Continue and Back both set a promo video
 * request and go to the act selection scene.
 */
using System;
using System.Collections;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Common.XQConsts;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Scenes
{
    public class ActCompleteScene : BaseUIScene
    {
        #region Variables

        /// <summary>
        /// Local copy of the context's act result, taken in InitUI; when it is null the reward
        /// texts are left as they are and a finished video grants no bonus.
        /// </summary>
        private XQConsts.TaskCompletedResult Result;

        #endregion

        #region Indicators

        public UnityEngine.UI.Text txtTitle;
        public UnityEngine.UI.Text txtPrimaryQuests;
        public UnityEngine.UI.Text txtSideQuests;
        public UnityEngine.UI.Text txtMercQuests;
        public UnityEngine.UI.Text txtFightQuests;
        public UnityEngine.UI.Text txtEnemiesKilled;
        public UnityEngine.UI.Text txtPlayTime;
        public UnityEngine.UI.Text txtRewardGold;
        public UnityEngine.UI.Text txtRewardArcanes;
        public UnityEngine.UI.Text txtRewardXP;

        [Header("Rewards Video")]
        public Transform RewardVideoPanel;
        public UnityEngine.UI.Text txtRewardVideo;
        public UnityEngine.UI.Button btnRewardVideo;
        #endregion

        #region Abstract methods

        protected override string SceneMusic { get { return "act-complete"; } }

        #endregion

        #region Unity methods

        public override void Start()
        {
            base.Start();
            InitUI();
            XQHelper.CleanupMemory();
        }

        /// <summary>
        /// Waits three seconds, attaches an AutoModeMain component, then continues exactly as the
        /// Continue button does.
        /// </summary>
        IEnumerator StartAutoMode()
        {
            yield return new WaitForSeconds(3);
            gameObject.AddComponent<AutoModeMain>();
            ButtonContinueClick();
        }

        #endregion

        #region Methods

        void InitUI()
        {
            try
            {
                Result = XQContext.ActCompletedResult;
                XQContext.ActCompletedResult = null; // make sure the completed task result is only processed once
                
                // The newest completed act is the last entry of CompletedActs; with an empty list
                // the stats texts keep their scene defaults, but rewards are still loaded.
                if (XQContext.Slot.CompletedActs.Count > 0)
                {
                    CompletedActStatus ActStatus = XQContext.Slot.CompletedActs[XQContext.Slot.CompletedActs.Count-1];
                    GameActInfo actInfo = QuestsHelper.GetActInfo(ActStatus.ActNumber);

                    SetText(txtTitle, "Act " + ActStatus.ActNumber + " Complete");
                    SetText(txtPlayTime, "Play Time: " + UIHelper.GetPlayTimeString(ActStatus.TotalPlayTimeTicks));
                    // The "#,##0" format adds group separators and drops decimals, so 12345 kills
                    // show as "12,345" under a culture using commas.
                    SetText(txtEnemiesKilled, "Enemies Killed: " + ActStatus.EnemiesKilled.ToString("#,##0"));
                    // Each counter is shown as completed over total, e.g. 3 of 5 primary quests
                    // gives "Primary Quests: 3/5".
                    SetText(txtPrimaryQuests, "Primary Quests: " + actInfo.CompletedPrimaryQuests + "/" + actInfo.PrimaryQuestIds.Count);
                    SetText(txtSideQuests, "Side Quests: " + actInfo.CompletedSideQuests + "/" + actInfo.SideQuestIds.Count);
                    SetText(txtMercQuests, "Mercenary Tasks: " + actInfo.CompletedMercenaryQuests + "/" + actInfo.MercenaryQuestIds.Count);
                    SetText(txtFightQuests, "Fights Won: " + actInfo.CompletedFightQuests + "/" + actInfo.FightQuestIds.Count);

                }

                LoadRewards();

                // InitUI is only called from Start, so the offer is logged once per scene start,
                // before the player asks for a video.
                AnalyticsHelper.LogVideoRewardOffered("rewardedvideoactcomplete", true);
            }
            catch (System.Exception ex)
            {
                // A throw while reading the slot or act info skips LoadRewards and the offer log,
                // and goes to the base handler.
                HandleException(ex);
            }

        }

        void LoadRewards()
        {
            // Called from InitUI and again after a video bonus, so the texts always show the
            // current totals held in Result.
            if (Result != null)
            {
                SetText(txtRewardGold, Result.ActRewardGold.ToString("#,##0"));
                SetText(txtRewardArcanes, Result.ActRewardArcanes.ToString("#,##0"));
                SetText(txtRewardXP, Result.ActRewardXP.ToString("#,##0"));
            }
        }


        /// <summary>
        /// Back does not use the base behaviour; it continues exactly as the Continue button does.
        /// </summary>
        public override void ButtonBackClicked()
        {
            ButtonContinueClick();
        }

        public void ButtonFacebookClick()
        {
            try
            {
                Application.OpenURL("https://www.facebook.com/examplegamepage");
            }
            catch (System.Exception ex) { LogHelper.LogDebug("Error: " + ex); }
        }

        public void ButtonInstagramClick()
        {
            try
            {
                Application.OpenURL("https://www.instagram.com/examplestudio");
            }
            catch (System.Exception ex) {LogHelper.LogDebug("Error: " + ex);}
        }

        public void ButtonTwitterClick()
        {
            try
            {
                Application.OpenURL("https://twitter.com/ExampleStudio");
            }
            catch (System.Exception ex) { LogHelper.LogDebug("Error: " + ex); }
        }

        public void ButtonWebClick()
        {
            try
            {
                Application.OpenURL("https://www.game-site.example");
            }
            catch (System.Exception ex) { LogHelper.LogDebug("Error: " + ex); }
        }


        public void ButtonContinueClick()
        {
            // The flag is set in the shared context before navigating, so it is already in place
            // when the act selection scene loads.
            XQContext.RequestActSelectionPromoVideo = true;
            NavigateTo("ActSelectionScene", false);
        }

        /// <summary>
        /// Guards the video bonus: once true, the button no longer requests a video and further
        /// video results change nothing.
        /// </summary>
        bool isRewardAssigned = false;
        public void ButtonRewardVideoClicked()
        {
            try
            {
                if (!isRewardAssigned)
                {
                    // The loading text stays until HandleRewardVideoResult replaces it with a
                    // success or failure message.
                    SetText(txtRewardVideo, "Loading video...");
                    this.AdShowRewardedVideo("rewardedvideoactcomplete");
                }

            }
            catch (System.Exception ex) { LogHelper.LogException(ex); }
        }

        protected override void HandleRewardVideoResult(UnityEngine.Monetization.ShowResult showResult)
        {
            try
            {
                // Base handling of the result runs before any reward is applied here.
                base.HandleRewardVideoResult(showResult);

                // assign rewards AND save slot, in case the user forces game exit after video ad
                if (!isRewardAssigned)
                {
                    if (showResult == UnityEngine.Monetization.ShowResult.Finished)
                    {
                        if (Result != null)
                        {
                            // The bonus is ten percent of the act gold, rounded to the nearest
                            // whole number: 1,250 gold gives 125 and 1,234 gives 123. Arcanes are
                            // a flat 3.
                            int goldReward = Convert.ToInt32(Result.ActRewardGold *.10f);
                            int arcanesReward = 3;
                            XQContext.Slot.PlayerGold += goldReward;
                            XQContext.Slot.PlayerArcanes += arcanesReward;
                            XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);

                            // Setting the flag and hiding the button stops a second grant if
                            // another result arrives.
                            isRewardAssigned = true;
                            SetActive(btnRewardVideo, false);
                            SetText(txtRewardVideo, "Bonus received!");

                            // The bonus is also added to the held result, so LoadRewards shows act
                            // reward plus bonus, e.g. 1,250 + 125 = 1,375 gold.
                            Result.ActRewardGold += goldReward;
                            Result.ActRewardArcanes += arcanesReward;
                            LoadRewards();

                            StartCoroutine(AnimateTexts(txtRewardGold));
                            StartCoroutine(AnimateTexts(txtRewardArcanes));

                            // The act number is formatted with two digits, so act 3 is logged as
                            // "03".
                            AnalyticsHelper.LogVideoRewardCompeled("rewardedvideoactcomplete", "ACTCOMPLETE", Result.CompletedActNumber.ToString("00"), goldReward, arcanesReward);

                            // This counter changes after the SaveCurrentSlot call above, so it is
                            // written out only by a later save.
                            if (XQContext.Slot != null && XQContext.Slot.Stats != null)
                            {
                                XQContext.Slot.Stats.WatchedActCompletedAds++;
                            }
                        }

                    }
                    else if (showResult == UnityEngine.Monetization.ShowResult.Failed)
                    {
                        // Only Finished and Failed are handled; a Skipped result leaves the
                        // loading text and the flag unset, so the player can try again.
                        SetText(txtRewardVideo, "Sorry, no video available at the moment, try again.");
                    }
                }
            }
            catch (System.Exception ex) { LogHelper.LogException(ex); }
        }

        #endregion
    }
}
