/*
 * Checks a run's life cycle around the gameplay: starting from the menu, pausing, reviving, the
 * result screen, and saving and loading between launches. AtMenu launches with the story seen and
 * waits for the menu, and InRun then presses Play. Press clicks a "Type.Method" handler and waits
 * a second for the UI to settle. Die sends the player into a laser fence and waits for the revive
 * panel. Most tests set meGameManager fields to known numbers first, then check the exact coin,
 * state and time-scale results. The save tests use Engine.Quit followed by Launch to write
 * playerInfo.dat under DataPath and read it back.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Host;
using UnityEngine;
using Xunit;
using State = cs_StoreHelmetController.Helmet.State;

namespace Game.Tests
{
    public class RunTests : GameTest
    {
        // A later launch (the story seen) with the menu up.
        private static meGameManager AtMenu()
        {
            LaunchStorySeen();
            Wait(8);
            return meGameManager.instance;
        }

        private static meGameManager InRun()
        {
            meGameManager game = AtMenu();
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1);
            return game;
        }

        private static void Press(string call)
        {
            Click(call);
            Wait(1);
        }

        // The player runs into a laser fence of the tower, as the physics would report it.
        private static void Die()
        {
            // Uses the first laser fence found in the scene. The 2 s wait gives the revive panel
            // time to open.
            Commands.Touch(Get<mePlayer>(), Scene.FindComponent(typeof(meWallLaserFence)));
            Wait(2);
        }

        [Fact]
        public void PlayStartsARunWithTheEquippedHelmetOnTheBuiltTower()
        {
            meGameManager game = AtMenu();
            // Marks helmet 0 purchased and helmet 1 equipped. The run must start with the Melon
            // helmet and its watermelon run animation.
            game.helmetController._helmets[0].state = State.Purchased;
            game.helmetController._helmets[1].state = State.Equipped;
            // Nine leftover session coins check that Play resets the session count and its HUD
            // text to 0.
            game.sessionCoinValue = 9;
            Press("UIMenu.OnPlayButtonClicked");

            UIHUD hud = Get<UIHUD>();
            mePlayer player = Get<mePlayer>();
            Assert.Equal(meGameManager.GameState.InGame, game.gameState);
            Assert.False(UIRoot.root.menu.root.activeSelf);
            Assert.True(hud.topPanelHUD.activeSelf);
            Assert.True(hud.coinTextSession.enabled);
            Assert.Equal(0, game.sessionCoinValue);
            Assert.Equal("0", hud.coinTextSession.text);
            Assert.True(player.gameObject.activeSelf);
            Assert.Equal(cs_StoreHelmetController.Helmets.Melon, player.playerCurrentHelmet);
            Assert.Equal("CS_WatermelonH_RunAnim", Commands.Resolve("mePlayerAnimationController.playerDefaultSkeletonAnimation.AnimationName"));
            Assert.True(game.floorCount >= 15);
            // A second of running must change the player's x.
            float x = player.transform.position.x;
            Wait(1);
            Assert.NotEqual(x, player.transform.position.x);
        }

        [Fact]
        public void PauseShowsTheMissionsAndStopsTimeResumeGoesOnHomeBanksTheRunsCoins()
        {
            meGameManager game = InRun();
            mePlayer player = Get<mePlayer>();
            UIPause pause = Get<UIPause>();
            cs_MissionUIController missionUI = Get<cs_MissionUIController>();
            game._totalCoins = 100;
            game.sessionCoinValue = 40;
            misssonList first = game.missionController.currentMission[0];
            // Half progress drives the pause bar. For example, a taskQuantity of 10 gives 5 done
            // and a fill of 0.5. Odd quantities round down before dividing, so 7 gives 3/7.
            first.currentCompleteTask = first.taskQuantity / 2;

            Press("UIHUD.OnPauseButtonClicked");
            Assert.True(pause.root.activeSelf);
            Assert.Equal(meGameManager.GameState.Pause, game.gameState);
            Assert.Equal(0, Time.timeScale);
            for (int i = 0; i < 3; i++)
                Assert.Equal(game.missionController.currentMission[i].missionName, missionUI.missionTextPause[i].text);
            Assert.Equal((float)first.currentCompleteTask / first.taskQuantity, missionUI.progressBarImgPause[0].fillAmount);
            // With the time scale at 0, the player's x must not change over a second.
            float x = player.transform.position.x;
            Wait(1);
            Assert.Equal(x, player.transform.position.x);

            Press("UIPause.OnPlayButtonClicked");
            Assert.False(pause.root.activeSelf);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(meGameManager.GameState.InGame, game.gameState);
            Wait(1);
            Assert.NotEqual(x, player.transform.position.x);

            Press("UIHUD.OnPauseButtonClicked");
            Press("UIPause.OnHomeButtonClicked");
            Assert.True(UIRoot.root.menu.root.activeSelf);
            Assert.Equal(meGameManager.GameState.Menu, game.gameState);
            // Going home from pause banks the 40 session coins: 100 + 40 = 140.
            Assert.Equal(140, game._totalCoins);

            Press("UIMenu.OnPlayButtonClicked");
            // Losing application focus during a run must open the pop-up pause and stop time.
            Engine.Broadcast("OnApplicationFocus", false);
            Engine.Step();
            Assert.True(Get<UIPausePopUp>().root.activeSelf);
            Assert.Equal(0, Time.timeScale);
            Press("UIPausePopUp.onResumetButtonClick");
            Assert.False(Get<UIPausePopUp>().root.activeSelf);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(meGameManager.GameState.InGame, game.gameState);
        }

        [Fact]
        public void ReviveCountsDownAndRevivesForItsPriceOrAnAd()
        {
            meGameManager game = InRun();
            meRevivePlayer revive = Get<meRevivePlayer>();
            // 2000 saved coins are enough for the first revive's price.
            game._totalCoins = 2000;

            Die();
            Assert.True(revive.root.activeSelf);
            Assert.Equal(meGameManager.GameState.Revive, game.gameState);
            // The first revive costs 500. Its countdown shows 3, then 2 a second later.
            Assert.Equal("500", revive._requiredCoin.text);
            Assert.Equal("3", Commands.Resolve("meRevivePlayer._timeText.text"));
            Wait(1);
            Assert.Equal("2", Commands.Resolve("meRevivePlayer._timeText.text"));
            Press("meRevivePlayer.SpendCoins");
            // 2000 - 500 = 1500 left, 500 recorded as spent, and one revive counted.
            Assert.Equal(1500, game._totalCoins);
            Assert.Equal(500, game.totalCoinSpend);
            Assert.False(revive.root.activeSelf);
            Assert.Equal(1, game.totalReviveCount);

            // Six seconds after reviving, the player must be running again with the game back in
            // play.
            Wait(6);
            Assert.Equal(mePlayer.PlayerState.running, Get<mePlayer>().playerState);
            Assert.Equal(meGameManager.GameState.InGame, game.gameState);
            Assert.True(UIRoot.root.isInGame);
            Die();
            Assert.True(revive.root.activeSelf);
            // The second revive shows a price of 1500. Watching the ad revives without touching
            // the saved coins.
            Assert.Equal("1500", revive._requiredCoin.text);
            Press("meRevivePlayer.WatchAd");
            Assert.False(revive.root.activeSelf);
            Assert.Equal(2, game.totalReviveCount);
            Assert.Equal(1, game.totalVideoAdsWatched);
            Assert.Equal(1500, game._totalCoins);
            Wait(4);
            Assert.Equal(meGameManager.GameState.InGame, game.gameState);
            // After the ad revive, Escape must open the pause panel.
            Input.PressKey(KeyCode.Escape);
            Engine.Step();
            Assert.True(UIRoot.root.pause.root.activeSelf);
        }

        [Fact]
        public void ReviveFromSavedAndRunCoinsTogetherReportsThePricePaid()
        {
            meGameManager game = InRun();
            // The 500 price is met from both pools: the 300 saved coins go to 0, and the other 200
            // come out of the 400 session coins, leaving 200.
            game._totalCoins = 300;
            game.sessionCoinValue = 400;
            Die();
            Press("meRevivePlayer.SpendCoins");
            Assert.Equal(0, game._totalCoins);
            Assert.Equal(200, game.sessionCoinValue);
            Assert.Equal(500, game.totalCoinSpend);
            Assert.False(Get<meRevivePlayer>().root.activeSelf);
        }

        [Fact]
        public void ResultScreenCountsTheRunCreditsItOnceDoublesByAdThenRestartsAndGoesHome()
        {
            meGameManager game = InRun();
            UIResultScreen result = Get<UIResultScreen>();
            game._totalCoins = 100;
            // A best score of 8 is below the run's 12 floors, so the result screen must replace it
            // with 12.
            game.highScoreRecord = 8;
            game.sessionCoinValue = 30;
            game.currrentFloor = 12;

            Die();
            // Five seconds without a choice must close the revive panel and show the result. Four
            // more let the counters finish.
            Wait(5);
            Assert.False(Get<meRevivePlayer>().root.activeSelf);
            Assert.True(result.root.activeSelf);
            Wait(4);
            Assert.Equal("12", result._totalFloorsText.text);
            Assert.Equal("30", result._totalCoinText.text);
            Assert.Equal("12", result._bestScoreValue.text);
            Assert.Equal(12, game.highScoreRecord);
            // The run's 30 coins are credited once: 100 + 30 = 130.
            Assert.Equal(130, game._totalCoins);

            Press("UIResultScreen.OnStoreButtonClicked");    // a visit to the store keeps the ad's reward
            Press("UIStore.OnBackButtonClicked");
            // The ad doubles the shown run coins to 60 and credits another 30, for a total of 160.
            Press("UIResultScreen.watchAdClick");
            Wait(2);
            Assert.Equal("60", result._totalCoinText.text);
            Assert.Equal(160, game._totalCoins);

            // Restart begins a new run with an empty session, counts one replay, and leaves the
            // save file on disk.
            Press("UIResultScreen.OnRestartButtonClicked");
            Wait(1);
            Assert.False(result.root.activeSelf);
            Assert.Equal(meGameManager.GameState.InGame, game.gameState);
            Assert.Equal(0, game.sessionCoinValue);
            Assert.Equal(1, game.totalReplayCount);
            Assert.True(Get<UIHUD>().topPanelHUD.activeSelf);
            Assert.True(File.Exists(Path.Combine(DataPath, "playerInfo.dat")));

            // the second laser fence completes its mission: time up goes to the mission report, then the result
            Die();
            Wait(5);
            Assert.True(Get<UIMissionReportPopUp>().root.activeSelf);
            Assert.False(result.root.activeSelf);
            // Eight seconds cover the mission report before the result screen returns.
            Wait(8);
            Assert.True(result.root.activeSelf);
            Press("UIResultScreen.OnHomeButtonClicked");
            Assert.False(result.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
            Assert.Equal(meGameManager.GameState.Menu, game.gameState);
            // Going home after this run must not credit coins again, so the total stays at 160.
            Assert.Equal(160, game._totalCoins);
        }
        [Fact]
        public void SavedProgressComesBackInTheNextLaunchAndAForeignSaveIsRefused()
        {
            meGameManager game = AtMenu();
            cs_MissionController missions = game.missionController;
            // Sets a broad spread of saved values: coins, helmets, power-up levels, mission
            // progress and rank, statistics, sound settings, a fixed current date and save-data
            // fields.
            game._totalCoins = 1234;
            game.helmetController._helmets[1].state = State.Purchased;
            game.powerUpController.powerUp[3].levelOfUpgrade = 4;
            game.powerUpController.powerUp[0].levelOfUpgrade = 2;
            missions.currentMission[1].currentCompleteTask = 1;
            missions.completedMissionCount = 2;
            missions.currentRank.Add(missions.rank[0]);
            missions.lastRankIndex = 1;
            game.totalStarEarned = 6;
            game.highScoreRecord = 42;
            game.DeathByMissile = 3;
            game.TotalEnemyKilled = 7;
            game.totalCoinSpend = 900;
            game.musicEnable = false;
            game.soundEnable = false;
            game.currentDate = new DateTime(2021, 3, 4);
            meSaveData._instance.playerName = "RUNNER";
            meSaveData._instance.noOfTries = 5;
            meSaveData._instance.youRiched100Floors = true;
            string mission = missions.currentMission[1].missionName;
            // Quitting writes the save, and the next Launch must restore each value.
            Engine.Quit();

            Launch();
            game = meGameManager.instance;
            missions = game.missionController;
            Assert.Equal(1234, game._totalCoins);
            Assert.Equal(State.Purchased, game.helmetController._helmets[1].state);
            Assert.Equal(State.Equipped, game.helmetController._helmets[0].state);
            Assert.Equal(4, game.powerUpController.powerUp[3].levelOfUpgrade);
            Assert.Equal(2, game.powerUpController.powerUp[0].levelOfUpgrade);
            Assert.Equal(mission, missions.currentMission[1].missionName);
            Assert.Equal(1, missions.currentMission[1].currentCompleteTask);
            Assert.Equal(2, missions.completedMissionCount);
            Assert.Equal(1, missions.lastRankIndex);
            Assert.Equal(missions.rank[0].rankName, Assert.Single(missions.currentRank).rankName);
            Assert.Equal(6, game.totalStarEarned);
            Assert.Equal(42, game.highScoreRecord);
            Assert.Equal(3, game.DeathByMissile);
            Assert.Equal(7, game.TotalEnemyKilled);
            Assert.Equal(900, game.totalCoinSpend);
            Assert.False(game.musicEnable);
            Assert.False(game.soundEnable);
            Assert.Equal(new DateTime(2021, 3, 4), game.currentDate);
            Assert.Equal("RUNNER", meSaveData._instance.playerName);
            Assert.Equal(5, meSaveData._instance.noOfTries);
            Assert.True(meSaveData._instance.youRiched100Floors);
            Engine.Quit();

            // Overwrites the save with an ArrayList holding a single int, a shape the loader must
            // refuse.
            using (FileStream file = File.Create(Path.Combine(DataPath, "playerInfo.dat")))
                new BinaryFormatter().Serialize(file, new ArrayList { 1234 });
            Launch();
            // After the refused load, the game logs the message and starts from defaults: 0 coins,
            // with helmet 1 locked again. A fresh Save and a value of 77 written before quitting
            // must then load normally.
            meSaveData._instance.Save();
            Wait(8);
            Assert.Contains(Debug.Lines, l => l.Contains("Unexpected type in save data"));
            Assert.True(UIRoot.root.menu.root.activeSelf);
            Assert.Equal(0, meGameManager.instance._totalCoins);
            Assert.Equal(State.Locked, meGameManager.instance.helmetController._helmets[1].state);
            meGameManager.instance._totalCoins = 77;
            Engine.Quit();
            Launch();
            Assert.Equal(77, meGameManager.instance._totalCoins);
        }

        // J19, a save that holds one helmet more than the list (meSaveData.cs:115-117): the rest of it still loads.
        [Fact]
        public void ASaveWithAHelmetMoreThanTheListStillLoads()
        {
            meGameManager game = AtMenu();
            game._totalCoins = 321;
            // The extra helmet with hID 99 goes into the save on Quit. On the next launch the
            // coins must still load as 321.
            game.helmetController._helmets.Add(new cs_StoreHelmetController.Helmet { hID = 99 });
            Engine.Quit();

            Launch();
            Assert.Equal(321, meGameManager.instance._totalCoins);
        }
    }
}
