/*
 * Runs the menu scenes (about, act selection, act completion and ally hiring) against a shared
 * static game state and checks what they show, load, pay and save. NewSlot puts a fresh GameSlot
 * into XQContext before each scene is loaded, and Load fetches the scene's controller from the
 * first root object of the newly active scene. CaptureConsole collects console output so that
 * opened links and failed scene loads can be counted as text. Saves go to a per-test temp folder
 * named through an environment variable, and SavedSlot reads the file back. Dispose clears the
 * slot, the video result and the store before deleting that folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Scenes;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so tests here never race on
    /// XQContext, InAppStore, Monetization or Console.Out.
    /// </summary>
    [Collection("GameState")]
    public class MenuScenesTests : IDisposable
    {
        /// <summary>
        /// This is the line that gets logged when a button tries to load the marketplace scene,
        /// which is not in the build these tests load from.
        /// </summary>
        private const string NoMarketplace = "Scene 'MarketplaceScene' is not in the build";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own Guid-named folder
        /// and its saved slot.json never leaks into another test.
        /// </summary>
        private readonly string saveFolder = Path.Combine(Path.GetTempPath(), "xq-scenes-" + Guid.NewGuid().ToString("N"));

        public MenuScenesTests()
        {
            // Set before any scene is loaded, so that SavedSlot can later find the save under
            // Application.persistentDataPath, which these tests expect to follow this variable.
            Environment.SetEnvironmentVariable("XQ_PERSISTENT_DATA_PATH", saveFolder);
            // The act completion scene reads this result when it loads, so a leftover value from
            // an earlier test would change what it shows.
            XQContext.ActCompletedResult = null;
        }

        public void Dispose()
        {
            XQContext.Slot = null;
            // A test that makes a video fail must not affect the next one, so the next result goes
            // back to Finished.
            Monetization.NextResult = ShowResult.Finished;
            InAppStore.Reset();
            Environment.SetEnvironmentVariable("XQ_PERSISTENT_DATA_PATH", null);
            // The folder exists only if a test saved something.
            if (Directory.Exists(saveFolder))
                Directory.Delete(saveFolder, true);
        }

        /// <summary>
        /// Hero level 10 matters, because the act reward gold that the tests recompute in ActGold
        /// depends on the hero in the slot.
        /// </summary>
        private static void NewSlot(int actNumber, string locationId, int gold = 0)
        {
            XQContext.Slot = new GameSlot
            {
                Hero = new Hero(false) { CharLevel = 10 },
                ActiveAct = new ActStatus { ActNumber = actNumber },
                LocationId = locationId,
                PlayerGold = gold,
            };
        }

        /// <summary>
        /// The controller must sit on the first root object, and the active scene is read straight
        /// after LoadScene, so the load has to be finished by the time it returns.
        /// </summary>
        private static T Load<T>(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
            return SceneManager.GetActiveScene().GetRootGameObjects()[0].GetComponent<T>();
        }

        private static string CaptureConsole(Action action)
        {
            TextWriter original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // Console.Out is restored in finally, so a throwing action cannot leave output
            // redirected for later tests.
            try { action(); }
            finally { Console.SetOut(original); }
            return output.ToString();
        }

        private static GameSlot SavedSlot()
        {
            // This reads what the scene actually wrote to disk, not the in-memory slot, so it
            // proves that a save took place.
            return JsonConvert.DeserializeObject<GameSlot>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "slot.json")));
        }

        [Fact]
        public void AboutSceneShowsCreditsPlaysMusicAndOpensItsFourAddresses()
        {
            NewSlot(1, "A1BASE");
            AboutScene scene = null;
            string output = CaptureConsole(() =>
            {
                // The scene is loaded inside the capture because it may also write to the console
                // while starting.
                scene = Load<AboutScene>("AboutScene");
                scene.ButtonFacebookClick();
                scene.ButtonTwitterClick();
                scene.ButtonWebClick();
                scene.ButtonInstagramClick();
            });

            Assert.Equal(XRes.GetString("infoCreditsText"), scene.txtInfo.text);
            Assert.True(scene.GetComponent<AudioSource>().isPlaying);
            // Each of the four link buttons logs one "OpenURL:" line with an https address, so
            // four matches mean each button opened exactly one link.
            Assert.Equal(4, Regex.Matches(output, "OpenURL: https://").Count);
        }

        /// <summary>
        /// For example, 1920/1080 is about 1.78, exactly 16:9, and keeps a match of 0, while
        /// 2560/1080 is about 2.37 and gets 0.45.
        /// </summary>
        [Theory]
        [InlineData(1920, 1080, 0f)]
        [InlineData(2560, 1080, .45f)]
        public void CanvasScalingChangesOnlyOnScreensWiderThan16By9(int width, int height, float expected)
        {
            NewSlot(1, "A1BASE");
            var scene = Load<ActSelectionScene>("ActSelectionScene");
            // The scaler is put on a child named Canvas under the scene, and Start is then called
            // again so that it finds the scaler and sets it for the chosen screen size.
            var canvas = new GameObject("Canvas");
            canvas.transform.SetParent(scene.transform);
            CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
            int oldWidth = Screen.width, oldHeight = Screen.height;
            Screen.width = width;
            Screen.height = height;
            // Screen size is static, so it is restored in finally even when Start throws.
            try { scene.Start(); }
            finally { Screen.width = oldWidth; Screen.height = oldHeight; }

            Assert.Equal(expected, scaler.matchWidthOrHeight);
        }

        [Fact]
        public void ActSelectionListsSixActsWithStateAndShowsCurrentAct()
        {
            NewSlot(2, "A2BASE");
            // Only the act 2 pack is owned, so act 3 stays unbought and act 2 counts as playable.
            InAppStore.MarkOwned("aql_act2pack");
            var scene = Load<ActSelectionScene>("ActSelectionScene");

            var rows = scene.listPanel.listItems.Cast<Transform>().Select(t => t.GetComponent<ActListItemPanel>()).ToList();
            Assert.Equal(new[] { "Act 1", "Act 2", "Act 3", "Act 4", "Act 5", "Act 6" }, rows.Select(r => r.txtNumber.text));
            // Act 2 is current and act 1 before it shows as completed, act 3 shows no state text
            // because it is still for sale, and acts 4 to 6 are not in the game.
            Assert.Equal(new[] { "Completed", "Current", "", "Coming soon", "Coming soon", "Coming soon" }, rows.Select(r => r.txtState.text));
            // Only the unbought act 3 row offers a purchase button.
            Assert.Equal(new[] { false, false, true, false, false, false }, rows.Select(r => r.btnPurchase.gameObject.activeSelf));
            // The details panel opens on the current act, act 2.
            Assert.Equal("The plots of Darkness", scene.detailsPanel.txtDescription.text);
            Assert.True(scene.detailsPanel.btnConfirm.gameObject.activeSelf);
            Assert.False(scene.detailsPanel.btnPurchase.gameObject.activeSelf);
        }

        [Fact]
        public void ActSelectionConfirmBeginsTheActAndLoadsTheGameSceneOnlyWhenBought()
        {
            // The slot is in act 2, but no pack is owned because Dispose reset the store, so
            // confirming must change nothing.
            NewSlot(2, "A2O1");
            Load<ActSelectionScene>("ActSelectionScene").detailsPanel.ButtonConfirmClick();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);
            // The scene stays, the location is left alone and no quest is started.
            Assert.Equal("A2O1", XQContext.Slot.LocationId);
            Assert.Null(XQContext.ActiveQuest);

            // Act 1 needs no purchase, so this time confirming starts it.
            NewSlot(1, "A1O2");
            var scene = Load<ActSelectionScene>("ActSelectionScene");

            scene.detailsPanel.ButtonConfirmClick();

            Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.Info.Id);
            // The act always starts at its base location, whatever location the slot held before,
            // and that location is saved too.
            Assert.Equal("A1BASE", GameScene.Instance.SceneLocationId);
            Assert.Equal("A1BASE", SavedSlot().LocationId);
        }

        [Fact]
        public void ActSelectionPurchaseAndIapButtonsOpenTheMarketplace()
        {
            NewSlot(1, "A1BASE");
            var scene = Load<ActSelectionScene>("ActSelectionScene");
            // The third row belongs to act 3, which is unbought in act 1 with an empty store.
            ActListItemPanel act3Row = scene.listPanel.listItems.GetChild(2).GetComponent<ActListItemPanel>();

            string output = CaptureConsole(() =>
            {
                act3Row.ButtonPurchaseClick();
                scene.detailsPanel.ButtonPurchaseClick();
                scene.ButtonIAPClicked();
            });

            // All three buttons, on the row, the details panel and the scene, try to open the
            // marketplace, and each logs one failed load.
            Assert.Equal(3, Regex.Matches(output, NoMarketplace).Count);
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);
        }

        /// <summary>
        /// Builds an act 2 slot holding 1000 gold, with act 1 finished after 1:05:09 and 1234
        /// kills, two of its primary quests, one side quest and one fight done, and then loads the
        /// scene with act 1's actual reward.
        /// </summary>
        private static ActCompleteScene LoadCompletedAct()
        {
            NewSlot(2, "A2BASE", 1000);
            XQContext.Slot.CompletedActs.Add(new CompletedActStatus { ActNumber = 1, TotalPlayTimeTicks = new TimeSpan(1, 5, 9).Ticks, EnemiesKilled = 1234 });
            XQContext.Slot.CompletedQuestIds.AddRange(new[] { "Q1_01P", "Q1_03P", "Q1_02S", "Q1_06F" });
            // The reward is worked out from quest Q1_07P with the real helper, so the shown gold
            // can be compared with ActGold.
            long[] reward = QuestsHelper.GetActReward(XQContext.Hero, QuestsHelper.GetQuestInfo("Q1_07P"));
            XQContext.ActCompletedResult = new XQConsts.TaskCompletedResult
            {
                ActRewardXP = (int)reward[0], ActRewardGold = (int)reward[1], ActRewardArcanes = (int)reward[2], CompletedActNumber = 1,
            };
            // XQContext.ActCompletedResult must be set before the load, because the scene reads it
            // while starting.
            return Load<ActCompleteScene>("ActCompleteScene");
        }

        private static int ActGold()
        {
            // Computed again from the hero in the slot, so it matches what LoadCompletedAct handed
            // to the scene.
            return (int)QuestsHelper.GetActReward(XQContext.Hero, QuestsHelper.GetQuestInfo("Q1_07P"))[1];
        }

        [Fact]
        public void ActCompleteShowsTheActAndItsRewardsOnce()
        {
            var scene = LoadCompletedAct();

            Assert.Equal("Act 1 Complete", scene.txtTitle.text);
            // The TimeSpan of 1 h 5 min 9 s is shown as hours, then zero-padded minutes and
            // seconds.
            Assert.Equal("Play Time: 1:05:09", scene.txtPlayTime.text);
            Assert.Equal("Enemies Killed: 1,234", scene.txtEnemiesKilled.text);
            // Q1_01P and Q1_03P are two of act 1's four primary quests.
            Assert.Equal("Primary Quests: 2/4", scene.txtPrimaryQuests.text);
            Assert.Equal("Side Quests: 1/3", scene.txtSideQuests.text);
            Assert.Equal("Fights Won: 1/1", scene.txtFightQuests.text);
            Assert.Equal(ActGold().ToString("#,##0"), scene.txtRewardGold.text);
            Assert.Equal("5", scene.txtRewardArcanes.text);
            // The scene takes the result and clears it, so the reward can only be shown once.
            Assert.Null(XQContext.ActCompletedResult);

            scene = Load<ActCompleteScene>("ActCompleteScene");
            // A second load finds no result and leaves the reward text unset.
            Assert.Null(scene.txtRewardGold.text);
        }

        [Fact]
        public void ActCompleteRewardVideoPaysOnceAndSaves()
        {
            var scene = LoadCompletedAct();
            // The bonus is a tenth of the act gold, rounded to the nearest integer by
            // Convert.ToInt32.
            int bonus = Convert.ToInt32(ActGold() * .10f);

            scene.ButtonRewardVideoClicked();
            // A second click must not pay again, and the gold checks below prove it.
            scene.ButtonRewardVideoClicked();

            Assert.Equal(1000 + bonus, XQContext.Slot.PlayerGold);
            Assert.Equal(3, XQContext.Slot.PlayerArcanes);
            Assert.Equal("Bonus received!", scene.txtRewardVideo.text);
            // The bonus is written to disk as well as into the slot.
            Assert.Equal(1000 + bonus, SavedSlot().PlayerGold);
        }

        [Fact]
        public void ActCompleteFailedVideoAsksToTryAgain()
        {
            var scene = LoadCompletedAct();
            // The fake video service reports a failed show on the next click.
            Monetization.NextResult = ShowResult.Failed;

            scene.ButtonRewardVideoClicked();

            Assert.Contains("try again", scene.txtRewardVideo.text);
            // A failed video pays nothing, so gold stays at the 1000 that LoadCompletedAct set.
            Assert.Equal(1000, XQContext.Slot.PlayerGold);
        }

        [Fact]
        public void ActCompleteContinueAndBackLoadActSelection()
        {
            LoadCompletedAct().ButtonContinueClick();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);

            // The scene is loaded again without a pending result, and its back button still leads
            // to act selection.
            Load<ActCompleteScene>("ActCompleteScene").ButtonBackClicked();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);
        }

        private static AllySelectionScene LoadAllySelection(int gold)
        {
            NewSlot(1, "A1BASE", gold);
            // The allies button opens ally selection next to GameScene rather than in its place,
            // so that scene is the last one the scene manager lists.
            Load<GameScene>("GameScene").ButtonAlliesClicked();
            return SceneManager.GetSceneAt(SceneManager.sceneCount - 1).GetRootGameObjects()[0].GetComponent<AllySelectionScene>();
        }

        private static ConfirmDialog OpenDialog(AllySelectionScene scene)
        {
            // Returns null when no dialog is open, and throws if more than one is, which would
            // fail the test.
            return scene.GetComponentsInChildren<ConfirmDialog>().SingleOrDefault(d => d.IsOpen);
        }

        [Fact]
        public void AllySelectionPagingWrapsAtBothEnds()
        {
            var scene = LoadAllySelection(0);
            Assert.Equal("Cenon", scene.statsPanel.txtName.text);

            // Going back from the first ally wraps round to the last one.
            scene.PrevAllyClicked();
            Assert.Equal("Jag", scene.statsPanel.txtName.text);
            // The chosen ally's model is shown as a child of the display environment.
            Assert.Equal("thief1", scene.displayEnv.transform.GetChild(0).name);

            scene.NextAllyClicked();
            Assert.Equal("Cenon", scene.statsPanel.txtName.text);
            // Paging replaces the old model, so only one stays on display.
            Assert.Equal(1, scene.displayEnv.transform.childCount);
        }

        [Fact]
        public void AllyHireConfirmedPaysActivatesAndPlaysCoins()
        {
            var scene = LoadAllySelection(10000);
            scene.statsPanel.ButtonHireClick();
            ConfirmDialog dlg = OpenDialog(scene);
            Assert.StartsWith("Do you want to hire Cenon", dlg.txtMessage.text);
            // Opening the dialog alone takes no gold.
            Assert.Equal(10000, XQContext.Slot.PlayerGold);

            dlg.ButtonConfirmClicked();

            Assert.Equal(XQConsts.AllyTypes.default_knight, XQContext.Slot.ActiveAlly.AllyType);
            // 10000 − 7500 means Cenon costs 2500 gold.
            Assert.Equal(7500, XQContext.Slot.PlayerGold);
            Assert.Equal("7,500", scene.txtGold.text);
            Assert.Equal(1, scene.sfxCoins.playCount);
            Assert.Null(OpenDialog(scene));

            // Once hired the ally costs nothing, and hiring again needs no confirmation.
            scene.statsPanel.ButtonHireClick();
            Assert.Null(OpenDialog(scene));
            // The coin sound plays again on a free re-hire, while the gold stays the same.
            Assert.Equal(2, scene.sfxCoins.playCount);
            Assert.Equal(7500, XQContext.Slot.PlayerGold);
        }

        [Fact]
        public void AllyHireWithoutEnoughGoldOffersTheMarketplace()
        {
            // 100 gold is not enough for the hire, so the dialog offers the marketplace instead.
            var scene = LoadAllySelection(100);
            scene.statsPanel.ButtonHireClick();
            ConfirmDialog dlg = OpenDialog(scene);
            Assert.Contains("marketplace", dlg.txtMessage.text);

            string output = CaptureConsole(dlg.ButtonConfirmClicked);

            Assert.Contains(NoMarketplace, output);
            Assert.Null(XQContext.Slot.ActiveAlly);
            // Confirming closes the dialog even though the marketplace failed to load, and no ally
            // is hired.
            Assert.Null(OpenDialog(scene));
        }

        [Fact]
        public void AllySelectionBackIsIgnoredWhileDialogOpenThenSavesUnloadsAndTellsGameScene()
        {
            var scene = LoadAllySelection(10000);
            scene.statsPanel.ButtonHireClick();
            // The back click comes while the hire dialog is open, so it is ignored and both scenes
            // stay loaded.
            scene.ButtonBackClicked();
            Assert.Equal(2, SceneManager.sceneCount);

            OpenDialog(scene).ButtonConfirmClicked();
            scene.ButtonBackClicked();

            // Back now unloads ally selection, leaving GameScene alone.
            Assert.Equal(1, SceneManager.sceneCount);
            // GameScene is given the slot's ally object itself and not a copy.
            Assert.Same(XQContext.Slot.ActiveAlly, GameScene.Instance.PartyAlly);
            // The save records that it came from hiring allies.
            Assert.Equal(XQConsts.SlotSaveTypes.GameHireAllies, SavedSlot().SaveType);
        }
    }
}
