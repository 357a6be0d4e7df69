/*
 * Drives the running game through GameTest's Launch, Wait, Click and Get helpers and checks four
 * behaviours from outside: analytics events held back and sent in batches, a three-star mission's
 * completion event, the push service's start-up, and the weekend competition across three
 * launches. Results are read from the FirebaseAnalytics.Logged list, OneSignal's static state, and
 * scene members resolved by name through Commands. The competition test relies on saved data
 * surviving Engine.Quit between launches. It uses Floor99 to grow the tower until the floor
 * labelled 99 exists, so that a landing on it can be sent by hand.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class AroundTests : GameTest
    {
        [Fact]
        public void AnalyticsQueuesEventsAndScreensAndSendsEachOnceOnPauseAndResult()
        {
            Launch();
            // The connection is cut and then restored. Even after Wait(14) nothing has been
            // logged, so events are held rather than sent as they are raised.
            Application.internetReachability = NetworkReachability.NotReachable;
            Wait(3);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Wait(14);
            Assert.Empty(FirebaseAnalytics.Logged);

            // Pausing sends the held events in the order they were raised, each once. The pause
            // button's own event is not in this batch; it arrives with the next one.
            Click("UIHUD.OnPauseButtonClicked");
            Wait(2);
            Assert.Equal(new[] { "FalseEvent(False_ID=False)", "EVLARA_Screen()", "Splash_Screen()", "Story_Start()", "Story_Complete()" }, FirebaseAnalytics.Logged);

            FirebaseAnalytics.Logged.Clear();
            Click("UIPause.OnPlayButtonClicked");
            Wait(2);
            // The result screen sends the two session summaries, built from the game manager's
            // current totals, followed by the Pause_Button event left from the earlier pause.
            Get<UIResultScreen>().Show();
            Wait(4);
            meGameManager gm = meGameManager.instance;
            Assert.Equal(new[] {
                $"Gameplay_Session(TotalCoin_Collected={gm._totalCoins}, NumberOf_Revives_For_That_Session={gm.totalReviveCount}, Building_Number={gm.totalBuildingReach})",
                $"App_Session(Coin_Amount_Collected={gm._totalCoins}, Coin_Amount_Spent={gm.totalCoinSpend}, Game_Replayed={gm.totalReplayCount})",
                "Pause_Button()" }, FirebaseAnalytics.Logged);
        }

        // J36, a three-star mission's completion screen (meAnalyticsManager.cs:348-351) is sent under its name.
        [Fact]
        public void ThreeStarMissionCompletionIsSentByName()
        {
            LaunchStorySeen();
            Wait(6);
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1);
            cs_MissionController mc = Get<cs_MissionController>();
            // Puts misssion[37] into slot 1 of currentMission, so that reporting 5000 for
            // Collect5000Coins can complete it.
            mc.currentMission[1] = mc.misssion[37];
            meGameManager.instance.missionHandler.checkMissionTask(missionType.Collect5000Coins, 5000);
            // Pausing flushes the queue, so the completion event becomes visible in Logged.
            Click("UIHUD.OnPauseButtonClicked");
            Wait(2);
            Assert.Contains("Mission_Completed_3_Star()", FirebaseAnalytics.Logged);
        }

        [Fact]
        public void PushStartsWithAppIdAndOpenedHandler()
        {
            Launch();
            Assert.True(OneSignal.Initialized);
            Assert.False(string.IsNullOrEmpty(OneSignal.AppId));
            Assert.NotNull(OneSignal.NotificationOpenedHandler);
        }

        [Fact]
        public void CompetitionCountsTriesTakesTheNameAndShowsTheWinAfterFloor100()
        {
            Launch();
            // The first launch counts as try 1.
            Assert.Equal(1, Get<meSaveData>().noOfTries);
            // Typing a name must make the continue button interactable. Execute is expected to
            // give null for this command.
            Assert.Null(Commands.Execute("type meWeekendCompetition.enterNameInputField Asha"));
            Assert.True(((Button)Commands.Resolve("meWeekendCompetition.continueToGame_button")).interactable);
            Click("meWeekendCompetition.ContinueToPlay");
            Wait(1.5f);
            // After continuing, the name panel is hidden and the 100-floors display is shown.
            Assert.False(((Transform)Commands.Resolve("meWeekendCompetition.takeNameAndStatusPanel")).gameObject.activeSelf);
            Assert.True(((Transform)Commands.Resolve("meWeekendCompetition._100FloorsParent")).gameObject.activeSelf);
            Engine.Quit();

            Launch();
            // The count rises to 2 and the typed name is kept across Quit and relaunch. The win
            // panel stays hidden until the 100th floor is reached.
            Assert.Equal(2, Get<meSaveData>().noOfTries);
            Assert.Equal("Asha", Get<meWeekendCompetition>().GetComponentInChildren<InputField>().text);
            Assert.False(((Transform)Commands.Resolve("meWeekendCompetition.wonConditionPanel")).gameObject.activeSelf);
            Wait(1.5f);
            // Sends the landed trigger the collider of floor 99's breakable floor, as if the
            // player had landed on it; the third launch then shows this as a win.
            Engine.SendMessage(Get<mePlLandedTrigger>().gameObject, "OnTriggerEnter2D", Floor99().GetComponentInChildren<meFloorBreakable>().GetComponent<Collider2D>());
            Engine.Quit();

            Launch();
            // After the win, launching again leaves the count at 2 and shows the win panel with
            // the name and that count.
            Assert.Equal(2, Get<meSaveData>().noOfTries);
            Assert.True(((Transform)Commands.Resolve("meWeekendCompetition.wonConditionPanel")).gameObject.activeSelf);
            Assert.Equal(" Hi,Asha, You Reached To 100 Floors, in 2 Try.", ((Text)Commands.Resolve("meWeekendCompetition.youWonNameTryText")).text);
        }

        // Climbs the tower the game builds, chunk by chunk and building by building, to the floor labelled 99 (the 100th).
        private static meFloor Floor99()
        {
            // Runs at most 60 rounds, returning null if no floor labelled 99 has appeared. Each
            // round first searches the four live chunks' floors for that label.
            for (int i = 0; i < 60; i++)
            {
                List<meChunk> chunks = (List<meChunk>)Commands.Resolve("mePCG_ChunkController.fourChunks");
                meFloor floor = chunks.SelectMany(c => c.chunkChildFloors).FirstOrDefault(f => f.floorNumText.text == "99");
                if (floor != null)
                    return floor;
                int floors = meGameManager.instance.floorCount;
                // Otherwise the player's collider is sent into the first chunk's trigger to move
                // generation on. If floorCount has not changed after that, the parachute area's
                // ground trigger, searched including inactive children, is fired and given 1.5 to
                // take effect.
                Engine.SendMessage(chunks[0].gameObject, "OnTriggerEnter2D", Get<mePlayer>().GetComponent<Collider2D>());
                Wait(0.2f);
                if (meGameManager.instance.floorCount == floors)
                {
                    Engine.SendMessage(Get<mePCG_ChunkController>().parachuteAreaGround.GetComponentInChildren<meGameplayTrigger3>(true).gameObject, "OnTriggerEnter2D", Get<mePlayer>().GetComponent<Collider2D>());
                    Wait(1.5f);
                }
            }
            return null;
        }
    }
}
