/*
 * Drives the menu and its popups through the headless host. Each test launches past the splash,
 * calls handlers by "Class.Method" name, presses Escape, and then checks which UI roots are
 * active, what the labels read and which lines the debug log holds. LaunchToMenu, Escape and
 * ClickAndWait each advance the engine after acting, so panels can open or close before an
 * assertion runs. Every test reads and writes the shared singletons meGameManager.instance,
 * UIRoot.root and UIPopups.root. Values written to them before the menu appears are therefore the
 * ones it draws. Two tests quit or relaunch to check that settings and coins come back from disk.
 */
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The main menu, settings, the back key, the player statistics and the small popups (J2-J5, J39).</summary>
    public class MenuTests : GameTest
    {
        // A later launch (the story seen): the splash ends in the main menu. Before runs before the splash ends.
        private static void LaunchToMenu(System.Action before = null)
        {
            // The callback runs after the launch but before the menu shows, so any game values it
            // sets are already in place when the menu first fills its labels.
            LaunchStorySeen();
            before?.Invoke();
            // Steps at most 600 frames until the menu root turns active. If it never does, the
            // loop ends quietly and the first assertion on the menu fails instead.
            for (int i = 0; i < 600 && !UIRoot.root.menu.root.activeSelf; i++)
                Engine.Step();
            Wait(1);
        }

        private static void Escape()
        {
            // The key press has to be followed by a Step so that one frame's update sees it. The
            // Wait after that lets any panel change finish.
            Input.PressKey(KeyCode.Escape);
            Engine.Step();
            Wait(1);
        }

        private static void ClickAndWait(string call)
        {
            // Click alone is enough where only log lines are checked. Waiting afterwards gives
            // panels time to swap before their active flags are read.
            Click(call);
            Wait(1);
        }

        [Fact]
        public void MenuShowsTheFiguresAndOpensEachRoute()
        {
            // The values are written before the menu appears, so its first draw shows 1234 on the
            // HUD coin label and 57 as the total score.
            LaunchToMenu(() =>
            {
                meGameManager.instance._totalCoins = 1234;
                meGameManager.instance.highScoreRecord = 57;
            });
            UIMenu menu = UIRoot.root.menu;
            Assert.True(menu.root.activeSelf);
            Assert.Equal("1234", UIRoot.root.hud.coinText.text);
            Assert.Equal("57", menu.totalScore.text);
            Assert.Equal("TRAINEE", menu.rankName.text);

            Click("UIMenu.OnFacebookButtonClicked");
            // Opening a link only writes an "OpenURL: ..." line to the host's log, so links are
            // checked through Debug.Lines.
            Assert.Contains("OpenURL: https://www.facebook.com/ExampleGamePage/", Debug.Lines);

            ClickAndWait("UIMenu.OnOptionsButtonClicked");
            Assert.True(UIRoot.root.settings.root.activeSelf);
            Assert.False(menu.root.activeSelf);
            Escape();
            Assert.False(UIRoot.root.settings.root.activeSelf);
            Assert.True(menu.root.activeSelf);

            ClickAndWait("UIMenu.playerStatClick");
            Assert.True(UIRoot.root.playerStat.root.activeSelf);
            Escape();
            Assert.False(UIRoot.root.playerStat.root.activeSelf);
            Assert.True(menu.root.activeSelf);

            ClickAndWait("UIMenu.storeButtonClick");
            Assert.True(UIPopups.root.inLevelShopManager.root.activeSelf);
            // The rank index is raised while the shop is open. Closing the shop refreshes the
            // menu's rank label, and with lastRankIndex 2 it shows rank[1], one below the index.
            meGameManager.instance.missionController.lastRankIndex = 2;
            Escape();
            Assert.False(UIPopups.root.inLevelShopManager.root.activeSelf);
            Assert.True(menu.root.activeSelf);
            Assert.Equal(meGameManager.instance.missionController.rank[1].rankName, menu.rankName.text);

            ClickAndWait("UIMenu.OnStoreButtonClicked");
            Assert.True(UIRoot.root.store.root.activeSelf);
            Assert.False(menu.root.activeSelf);
        }

        [Fact]
        public void SettingsSwitchMusicAndSoundAndKeepTheChoice()
        {
            LaunchToMenu();
            UISettings settings = UIRoot.root.settings;
            // Music and button clicks play on two separate AudioSources, so each switch is checked
            // on its own source.
            AudioSource music = meAudioController.instance.GetComponent<AudioSource>();
            AudioSource uiSound = Get<UI_AudioController>().GetComponent<AudioSource>();
            ClickAndWait("UIMenu.OnOptionsButtonClicked");
            Assert.Equal("ON", settings.musicTxt.text);
            Assert.True(music.isPlaying);
            Assert.True(uiSound.isPlaying);
            // Opening the settings panel has already played the button-press clip on the UI
            // source.
            Assert.Same(Commands.Resolve("UI_AudioController.buttonPressClip"), uiSound.clip);

            // Each music click flips musicEnable, the ON/OFF text, the button sprite and whether
            // the music source plays, and a second click restores all four.
            ClickAndWait("UISettings.OnMusicButtonClicked");
            Assert.False(meGameManager.instance.musicEnable);
            Assert.Equal("OFF", settings.musicTxt.text);
            Assert.Same(UIRoot.root.musicOff, settings.musicButton.image.sprite);
            Assert.False(music.isPlaying);
            ClickAndWait("UISettings.OnMusicButtonClicked");
            Assert.Equal("ON", settings.musicTxt.text);
            Assert.Same(UIRoot.root.musicOn, settings.musicButton.image.sprite);
            Assert.True(music.isPlaying);

            ClickAndWait("UISettings.OnSoundButtonClicked");
            Assert.False(meGameManager.instance.soundEnable);
            Assert.Equal("OFF", settings.soundTxt.text);
            Assert.Same(UIRoot.root.soundOff, settings.soundButton.image.sprite);
            // The UI source is stopped by hand so the next click shows whether it plays. With
            // sound off the click stays silent, and once sound is back on the Rate click plays
            // again.
            uiSound.Stop();
            ClickAndWait("UISettings.OnFacebookButtonClicked");
            Assert.False(uiSound.isPlaying);
            ClickAndWait("UISettings.OnSoundButtonClicked");
            Assert.Equal("ON", settings.soundTxt.text);
            Assert.Same(UIRoot.root.soundOn, settings.soundButton.image.sprite);
            ClickAndWait("UISettings.OnRateButtonClicked");
            Assert.True(uiSound.isPlaying);

            Click("UISettings.OnMoreButtonClicked");
            // Debug.Lines keeps every line since launch, so these three URLs can come from this
            // click and from the earlier settings clicks.
            Assert.Contains("OpenURL: " + settings.playStoreURL, Debug.Lines);
            Assert.Contains("OpenURL: https://www.facebook.com/ExampleStudioPage/", Debug.Lines);
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", Debug.Lines);

            // Music is switched off again before leaving, so the state saved for the relaunch is
            // music off and sound on.
            ClickAndWait("UISettings.OnMusicButtonClicked");
            ClickAndWait("UISettings.OnBackButtonClicked");
            Assert.False(settings.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);

            Engine.Quit();
            // Launch (not LaunchStorySeen) and an eight-second wait reload the saved choices. A
            // silent music source straight after start shows the saved choice is applied at
            // launch.
            Launch();
            Wait(8);
            Assert.False(meGameManager.instance.musicEnable);
            Assert.True(meGameManager.instance.soundEnable);
            Assert.False(meAudioController.instance.GetComponent<AudioSource>().isPlaying);
            ClickAndWait("UIMenu.OnOptionsButtonClicked");
            Assert.Equal("OFF", UIRoot.root.settings.musicTxt.text);
        }

        [Fact]
        public void BackKeyClosesTheTopPopupAndOnTheMenuAsksToQuit()
        {
            LaunchToMenu();
            UIGameQuit quit = UIPopups.root.gameQuit;
            // the info popup over the store's coin shop closes first and leaves the store as it was
            ClickAndWait("UIMenu.OnStoreButtonClicked");
            ClickAndWait("UIStore.OnShopTabClicked");
            meGameManager.instance.InternetCheckCallBack(meGameManager.InternetCheck.INERNET_NOT_AVALIABLE);
            Escape();
            Assert.False(UIPopups.root.infoPop.root.activeSelf);
            Assert.True(UIRoot.root.store.root.activeSelf);
            Escape();
            Assert.True(UIRoot.root.menu.root.activeSelf);

            // On the bare menu, Escape closes the info popup without also opening the quit popup.
            meGameManager.instance.InternetCheckCallBack(meGameManager.InternetCheck.INERNET_NOT_AVALIABLE);
            Assert.True(UIPopups.root.infoPop.root.activeSelf);
            Escape();
            Assert.False(UIPopups.root.infoPop.root.activeSelf);
            Assert.False(quit.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);

            // Escape on the menu opens the quit popup with the back panel. A second Escape closes
            // it, and a third reopens it so that OnClose can close it as well.
            Escape();
            Assert.True(quit.root.activeSelf);
            Assert.True(UIPopups.root.backPanel.activeSelf);
            Escape();
            Assert.False(quit.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
            Escape();
            ClickAndWait("UIGameQuit.OnClose");
            Assert.False(quit.root.activeSelf);
            Assert.False(UIPopups.root.backPanel.activeSelf);

            Escape();
            // The coins are set just before OnQuitGame. That handler schedules QuitGame with
            // Invoke, and the test cancels it so the host keeps running. The relaunch reading 321
            // shows the value set right before the click reached playerInfo.dat.
            meGameManager.instance._totalCoins = 321;
            Click("UIGameQuit.OnQuitGame");
            Assert.True(quit.IsInvoking("QuitGame"));
            quit.CancelInvoke("QuitGame");
            Assert.True(new FileInfo(Path.Combine(DataPath, "playerInfo.dat")).Length > 0);
            Launch();
            Assert.Equal(321, meGameManager.instance._totalCoins);
        }

        [Fact]
        public void StatsShowTheGameFigures()
        {
            LaunchToMenu();
            meGameManager game = meGameManager.instance;
            // These figures are written after the menu shows but before the panel opens, so the
            // panel reads them when it opens.
            game._totalCoins = 900;
            game.highScoreRecord = 42;
            game.TotalEnemyKilled = 11;
            game.TotalHostageRescue = 3;
            game.DeathByDynamicEnemy = 4;
            game.DeathByStaticEnemy = 5;
            game.DeathByLaseFence = 6;
            game.DeathByMissile = 7;
            game.totalVideoAdsWatched = 8;
            game.starupValue = 2;
            game.missionController.completedMissionCount = 5;
            ClickAndWait("UIMenu.playerStatClick");
            cs_playerStat stat = UIRoot.root.playerStat;
            Assert.True(stat.root.activeSelf);
            Assert.Equal("42", stat.floorRecord.text);
            Assert.Equal("900", stat.totalCoinCollected.text);
            Assert.Equal("11", stat.totalEnemyKilled.text);
            Assert.Equal("3", stat.totalHostageRescue.text);
            Assert.Equal("4", stat.deathByDynamicEnemy.text);
            Assert.Equal("5", stat.deathByStaticEnemy.text);
            Assert.Equal("6", stat.deathByLaserWalll.text);
            Assert.Equal("7", stat.deathByMissile.text);
            Assert.Equal("8", stat.totalVideoAdsWatched.text);
            // With no rank reached, the current rank is TRAINEE and the next is rank[0]. The stars
            // read starupValue (2) out of rank[0].starRequire.
            Assert.Equal("TRAINEE", stat.currentRank.text);
            cs_MissionController missions = game.missionController;
            Assert.Equal(missions.rank[0].rankName, stat.nextRank.text);
            Assert.Equal("2 / " + missions.rank[0].starRequire, stat.rankCompleteText.text);
            Assert.Equal("5 / " + missions.misssion.Count, stat.missionCompleteText.text);
            // The bar fills by completed over total missions. With a list of 20 missions, for
            // example, 5 completed gives 0.25.
            Assert.Equal(5f / missions.misssion.Count, stat.progressBar.fillAmount);

            ClickAndWait("cs_playerStat.OnBackButtonClicked");
            Assert.False(stat.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);

            // After two rank-ups: the rank reached and the next one, whose stars are counted.
            missions.lastRankIndex = 2;
            // currentRank holds the rank being worked toward. With lastRankIndex 2 the panel shows
            // rank[1] as current and rank[2] as next, and both badges come from the same indices
            // of rankBadge.
            missions.currentRank = new List<rankList> { missions.rank[2] };
            ClickAndWait("UIMenu.playerStatClick");
            Assert.Equal(missions.rank[1].rankName, stat.currentRank.text);
            Assert.Equal(missions.rank[2].rankName, stat.nextRank.text);
            Assert.Equal("2 / " + missions.rank[2].starRequire, stat.rankCompleteText.text);
            Assert.Same(UIRoot.root.missionUI.rankBadge[1], stat.currentBadge.sprite);
            Assert.Same(UIRoot.root.missionUI.rankBadge[2], stat.nextBadge.sprite);
        }

        [Fact]
        public void FacebookPopupsCloseBackToTheMenu()
        {
            LaunchToMenu();
            UIFbManager fb = UIPopups.root.uifbManager;
            // uiName is set to Menu before Show. Both cancel and retry close the popup, and after
            // cancel the menu is active again.
            fb.uiName = "Menu";
            fb.Show();
            Assert.True(fb.root.activeSelf);
            ClickAndWait("UIFbManager.cancelButtonClick");
            Assert.False(fb.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
            fb.Show();
            ClickAndWait("UIFbManager.RetryButtonClick");
            Assert.False(fb.root.activeSelf);

            cs_LogOut logOut = UIPopups.root.uiLogOutManager;
            logOut.Show();
            Assert.True(logOut.root.activeSelf);
            // One frame after Show, the logout popup has hidden the menu, and its cancel button
            // brings the menu back.
            Wait(1);
            Assert.False(UIRoot.root.menu.root.activeSelf);
            ClickAndWait("cs_LogOut.cancelButtonClick");
            Assert.False(logOut.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
        }

        [Fact]
        public void RateUsRatesOrWaitsForLater()
        {
            LaunchToMenu();
            UIRateUs rate = UIPopups.root.rateUs;
            rate.Show();
            Assert.True(rate.root.activeSelf);
            ClickAndWait("UIRateUs.Rate");
            Assert.False(rate.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
            Assert.Contains("OpenURL: " + rate.rateUsURL, Debug.Lines);
            // Rate also stores noThanks as 1 in PlayerPrefs.
            Assert.Equal(1, PlayerPrefs.GetInt("noThanks"));

            rate.Show();
            ClickAndWait("UIRateUs.notNowButtonClick");
            Assert.False(rate.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
        }

        [Fact]
        public void InfoAndInternetCheckPopupsOpenAndClose()
        {
            LaunchToMenu();
            UIPopInfo info = UIPopups.root.infoPop;
            // With the network marked unreachable, asking for a rewarded ExtraCoins ad shows the
            // info popup with the no-internet prompt after a single Step.
            Application.internetReachability = NetworkReachability.NotReachable;
            RewardedVideo.instance.ShowAds(RewardType.ExtraCoins);
            Engine.Step();
            Assert.True(info.root.activeSelf);
            Assert.Equal("INTERNET NOT AVAILABLE", info.prompt.headerText.text);
            Assert.StartsWith("Unable to connect.", info.prompt.bodyText.text);
            Click("UIPopInfo.ONButtonPress");
            Assert.False(info.root.activeSelf);

            // This popup is found by type instead of through UIPopups.root. It shows the back
            // panel too, and cancel hides both and leaves the menu active.
            cs_InternetCheckPopUp check = Get<cs_InternetCheckPopUp>();
            check.Show();
            Assert.True(check.root.activeSelf);
            Assert.True(UIPopups.root.backPanel.activeSelf);
            ClickAndWait("cs_InternetCheckPopUp.cancelButtonClick");
            Assert.False(check.root.activeSelf);
            Assert.False(UIPopups.root.backPanel.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
        }

        [Fact]
        public void PurchaseSuccessAndAdPopupsClose()
        {
            LaunchToMenu();
            cs_purchaseSucess success = UIPopups.root.uiPurchaseSucessfull;
            // The purchase background is turned on by hand. Cancel turns it off and turns on the
            // main store particle.
            UIRoot.root.bgPurchasePop.SetActive(true);
            success.ShowRoot();
            Assert.True(success.root.activeSelf);
            ClickAndWait("cs_purchaseSucess.cancelButtonClick");
            Assert.False(success.root.activeSelf);
            Assert.False(UIRoot.root.bgPurchasePop.activeSelf);
            Assert.True(UIRoot.root.mainStoreParticle.activeSelf);

            UIAdsManager ads = UIPopups.root.uiAdManager;
            // With lastUIName set to store, cancel hides the ad popup and the back panel.
            ads.lastUIName = "store";
            ads.ShowRoot();
            UIPopups.root.backPanel.SetActive(true);
            Assert.True(ads.root.activeSelf);
            ClickAndWait("UIAdsManager.cancelButtonClick");
            Assert.False(ads.root.activeSelf);
            Assert.False(UIPopups.root.backPanel.activeSelf);

            // With lastUIName set to revive and Show instead of ShowRoot, the menu is hidden after
            // a frame and OK brings it back.
            ads.lastUIName = "revive";
            ads.Show();
            Wait(1);
            Assert.False(UIRoot.root.menu.root.activeSelf);
            ClickAndWait("UIAdsManager.okButtonClick");
            Assert.False(ads.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);
        }
    }
}
