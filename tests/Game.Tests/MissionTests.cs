/*
 * Drives the mission system through whole runs: each test starts a run from the main menu with
 * StartRun, then feeds in laser, coin or jet pack contacts through Touch<T>, or clicks skip
 * buttons on the pause and report screens, and checks mission counts, stars, coins and which
 * screen shows. A contact is sent to the player as OnTriggerEnter2D with a fresh collider, and
 * WaitFor polls game time in half-second steps for screens that appear only after animations.
 * Tests that swap entries of currentMission do so right after StartRun, before any contact or skip
 * that the swapped mission should count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MissionTests : GameTest
    {
        // J12: two laser-wall contacts in a run complete the current "bump into 2 laser walls" mission.
        [Fact]
        public void ReportedProgressCompletesTheMissionWithItsPopupAndStars()
        {
            cs_MissionController mc = StartRun();
            UIMissionCompletePopUp popup = Get<UIMissionCompletePopUp>();
            misssonList bump = mc.currentMission[1];
            Assert.Equal(missionType.BumpInto2LaserWall, bump.typeOfMission);

            // The first contact counts 1 of the 2 the mission needs, so the mission stays open and
            // the popup stays hidden.
            TouchLaser();
            Assert.Equal(1, bump.currentCompleteTask);
            Assert.False(bump.isMissionChange);
            Assert.False(popup.root.activeSelf);

            // The second contact reaches the quantity, so the popup opens with the mission's name
            // and star1, one star is earned and the mission is flagged and listed in
            // completeMission.
            TouchLaser();
            Assert.True(popup.root.activeSelf);
            Assert.Equal(bump.missionName, popup.missionText.text);
            Assert.Same(popup.star1, popup.starImage.sprite);
            Assert.Equal(1, meGameManager.instance.totalStarEarned);
            Assert.True(bump.isMissionChange);
            Assert.Contains(bump, mc.completeMission);
        }

        // J13, and the pause screen's bars (UIPause.cs:177).
        [Fact]
        public void SkipOnThePauseScreenPaysAndCountsTheMissionOrAsksForCoins()
        {
            cs_MissionController mc = StartRun();
            Pause();
            meGameManager.instance._totalCoins = 300;

            // The number after the call is the slot index in currentMission.
            Click("cs_MissionController.skipMission 1");
            Assert.Equal(300 - mc.currentMission[1].skipCoinValue, meGameManager.instance._totalCoins);
            Assert.True(mc.currentMission[1].isMissionChange);
            Assert.Equal(mc.currentMission[1].starValue, meGameManager.instance.totalStarEarned);
            Assert.Contains(mc.currentMission[1], mc.completeMission);
            // the skip price went to the spend mission in slot 0, and its bar on the pause screen shows it
            Assert.Equal(mc.currentMission[1].skipCoinValue, mc.currentMission[0].currentCompleteTask);
            Assert.Equal((float)mc.currentMission[1].skipCoinValue / mc.currentMission[0].taskQuantity, UIRoot.root.missionUI.progressBarImgPause[0].fillAmount, 3);

            // Slot 2's price is more than what slot 1's skip left of the 300 coins, so the
            // not-enough-coins popup opens and nothing is taken or flagged.
            Click("cs_MissionController.skipMission 2");
            Wait(0.5f);
            Assert.True(UIPopups.root.notEnoughCoinManager.root.activeSelf);
            Assert.Equal(300 - mc.currentMission[1].skipCoinValue, meGameManager.instance._totalCoins);
            Assert.False(mc.currentMission[2].isMissionChange);

            // a skip on the report after the run: its cancel returns to the report, which goes on to the result screen
            Click("cs_NotEnoughCoin.cancelButtonClick");
            Wait(1);
            Click("UIPause.OnPlayButtonClicked");
            Wait(1);
            TouchLaser();
            // After the laser contact the report is waited for, checked every 0.5 s for up to 10
            // s.
            Assert.True(WaitFor(() => UIPopups.root.missionReportPop.root.activeSelf, 10));
            // With no coins, slot 2's skip fails again, this time from the report.
            meGameManager.instance._totalCoins = 0;
            Click("cs_MissionController.skipMission 2");
            Wait(0.5f);
            Assert.True(UIPopups.root.notEnoughCoinManager.root.activeSelf);
            Click("cs_NotEnoughCoin.cancelButtonClick");
            Wait(1);
            // The cancel here leaves the pause screen shut, and the report goes on by itself to
            // the result.
            Assert.False(UIRoot.root.pause.root.activeSelf);
            Assert.True(WaitFor(() => UIRoot.root.result.root.activeSelf, 40));
        }

        // J14: two skipped missions and the laser one give the first rank's 3 stars; the run ends when the revive screen's time is up.
        [Fact]
        public void ReportAfterTheRunCountsStarsSwapsCardsRanksUpThenShowsTheResult()
        {
            cs_MissionController mc = StartRun();
            Pause();
            meGameManager.instance._totalCoins = 1000;
            Click("cs_MissionController.skipMission 0");
            Click("cs_MissionController.skipMission 2");
            Click("UIPause.OnPlayButtonClicked");
            Wait(1);
            // Two contacts complete the laser mission, so with the two skips all three slots are
            // done by the end of the run.
            TouchLaser();
            TouchLaser();

            Assert.True(WaitFor(() => UIPopups.root.missionReportPop.root.activeSelf, 10));
            // The first pattern's third star lights only after the report has counted the stars.
            Assert.True(WaitFor(() => UIRoot.root.missionUI.starPattern[0].GetComponent<cs_StarPattern>().starObject[2].activeSelf, 20));
            Assert.True(WaitFor(() => UIRoot.root.result.root.activeSelf, 40));
            Assert.Equal(mc.rank[0].rankName, UIRoot.root.missionUI.rankName.text);
            // The three completed missions are replaced by the ids 3, 5 and 4 in slot order, and
            // completeMission is emptied.
            Assert.Equal(new[] { 3, 5, 4 }, mc.currentMission.ConvertAll(m => m.id));
            Assert.Empty(mc.completeMission);
            Assert.Equal(1, mc.lastRankIndex);
            Assert.Equal(mc.rank[1].id, mc.currentRank[0].id);
            // Rank 0's reward goes into the session coins first; 3 s later it is in _totalCoins.
            // For example, 1000 coins minus both skip prices plus the reward.
            Assert.Equal(mc.rank[0].rewardValue, meGameManager.instance.sessionCoinValue);
            Wait(3);
            Assert.Equal(1000 - mc.misssion[0].skipCoinValue - mc.misssion[2].skipCoinValue + mc.rank[0].rewardValue, meGameManager.instance._totalCoins);
        }

        // J14, a rank reached midway through a mission's stars (cs_MissionController.cs:247-262): its other star goes to the next rank once.
        [Fact]
        public void RankReachedMidwayThroughAMissionsStarsCountsTheRestOnce()
        {
            cs_MissionController mc = StartRun();
            // Swapping misssion[3] into slot 1 changes which star values the three skips add up
            // to.
            mc.currentMission[1] = mc.misssion[3];
            Pause();
            meGameManager.instance._totalCoins = 1000;
            Click("cs_MissionController.skipMission 0");
            Click("cs_MissionController.skipMission 2");
            Click("cs_MissionController.skipMission 1");
            Click("UIPause.OnPlayButtonClicked");
            Wait(1);
            TouchLaser();

            Assert.True(WaitFor(() => UIRoot.root.result.root.activeSelf, 60));
            Assert.Equal(1, mc.lastRankIndex);
            // The star left over after the rank was reached counts once toward the next rank.
            Assert.Equal(1, meGameManager.instance.starupValue);
            Assert.Empty(mc.completeMission);
        }

        // J14 at the end of the list (cs_MissionController.cs:389-394): a late game holds the last three missions.
        [Fact]
        public void ReportHoldsWhenTheLastMissionOfTheListIsDone()
        {
            cs_MissionController mc = StartRun();
            int last = mc.misssion.Count - 1;
            mc.currentMission = new List<misssonList> { mc.misssion[last - 2], mc.misssion[last - 1], mc.misssion[last] };
            // completedMissionCount is set to match the swapped slots, so the controller sees a
            // game near the end of the list.
            mc.completedMissionCount = last - 2;
            Pause();
            meGameManager.instance._totalCoins = 1000;
            Click("cs_MissionController.skipMission 2");
            Click("UIPause.OnPlayButtonClicked");
            Wait(1);
            TouchLaser();

            Assert.True(WaitFor(() => UIRoot.root.result.root.activeSelf, 40));
            // No replacement follows the last mission, so only the two unskipped missions stay in
            // the slots.
            Assert.Equal(new[] { last - 2, last - 1 }, mc.currentMission.ConvertAll(m => m.id));
        }

        // The running totals (meGameManager.cs:217, 222): each coin of the run adds its own 1.
        [Fact]
        public void CoinMissionsCountEachCoin()
        {
            cs_MissionController mc = StartRun();
            // Slots 0 and 2 get the two coin missions, and each coin adds 1 to both, so three
            // coins give 3 to each.
            mc.currentMission[0] = mc.misssion[7];
            mc.currentMission[2] = mc.misssion[20];
            for (int i = 0; i < 3; i++)
                Touch<meCoin>();
            Assert.Equal(3, meGameManager.instance.sessionCoinValue);
            Assert.Equal(3, mc.misssion[7].currentCompleteTask);
            Assert.Equal(3, mc.misssion[20].currentCompleteTask);
        }

        // currentSessionGoingOn: set when a run starts, reset when it ends, so "in one game" counts stay in one run.
        [Fact]
        public void InOneGameMissionCountsWithinOneRunOnly()
        {
            cs_MissionController mc = StartRun();
            mc.currentMission[0] = mc.misssion[6];
            // This pickup belongs to the first run, which the home button then ends.
            Touch<meJetPack>();
            Pause();
            Click("UIPause.OnHomeButtonClicked");
            Wait(2);
            Assert.False(meGameManager.instance.currentSessionGoingOn);

            Click("UIMenu.OnPlayButtonClicked");
            Wait(1);
            // The first run's pickup is not carried over, so one pickup here leaves the mission
            // open and a second completes it.
            Touch<meJetPack>();
            Assert.False(mc.misssion[6].isMissionChange);
            Touch<meJetPack>();
            Assert.True(mc.misssion[6].isMissionChange);
        }

        // cs_MissionController.cs:86 (the subscription of OnEnable is taken back) and :127 (the mission itself is flagged).
        [Fact]
        public void CompletionCountsOnceAndFlagsTheMissionNotTheSlot()
        {
            cs_MissionController mc = StartRun();
            // Turning the controller off and on runs its OnDisable and OnEnable. A subscription
            // left over would count each report twice, so 999 would become 1998 and complete the
            // mission early.
            mc.gameObject.SetActive(false);
            mc.gameObject.SetActive(true);
            mc.currentMission[1] = mc.misssion[20];
            // The count is sent straight to the handler, with no contact or coin in the scene.
            meGameManager.instance.missionHandler.checkMissionTask(missionType.Collect1000Coins, 999);
            Assert.Equal(999, mc.misssion[20].currentCompleteTask);
            Assert.False(mc.misssion[20].isMissionChange);

            // One more reaches 1000, which completes the mission held in slot 1.
            meGameManager.instance.missionHandler.checkMissionTask(missionType.Collect1000Coins, 1);
            Assert.True(mc.misssion[20].isMissionChange);
            // misssion[1] stays unflagged, so the flag is set on the mission object now in the
            // slot, not by index.
            Assert.False(mc.misssion[1].isMissionChange);
            Assert.Single(mc.completeMission);
        }

        private static cs_MissionController StartRun()
        {
            LaunchStorySeen();
            Wait(6);
            // LaunchStorySeen ends the splash in the main menu, and the 6 s wait lets the menu
            // come up before the play click.
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1);
            return Get<cs_MissionController>();
        }

        private static void Pause()
        {
            Click("UIHUD.OnPauseButtonClicked");
            // The pause screen needs a second to open before the assertion and the clicks that
            // follow.
            Wait(1);
            Assert.True(UIRoot.root.pause.root.activeSelf);
        }

        private static void TouchLaser()
        {
            Touch<meWallLaserFence>();
        }

        // The player runs into an object carrying T, as the physics would report it.
        private static void Touch<T>() where T : Component
        {
            // A new object named after T is made on each call, so repeated contacts never reuse a
            // collider.
            GameObject thing = new GameObject(typeof(T).Name);
            thing.AddComponent<T>();
            // The message goes to the player's object with the new collider, as the physics would
            // report it.
            Engine.SendMessage(Get<mePlayer>().gameObject, "OnTriggerEnter2D", thing.AddComponent<BoxCollider2D>());
        }

        private static bool WaitFor(Func<bool> condition, float seconds)
        {
            // The condition is checked before each half-second step. For example, 10 seconds
            // allows up to 20 steps, and polling stops as soon as the condition holds.
            for (float t = 0; t < seconds && !condition(); t += 0.5f)
                Wait(0.5f);
            // The condition is checked once more at the end, so the result reflects the final
            // state even when the time runs out.
            return condition();
        }
    }
}
