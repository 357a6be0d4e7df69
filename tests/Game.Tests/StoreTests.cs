/*
 * Drives the store screens through named UI calls and checks the game state that results. The
 * tests cover tab switching by animator trigger, helmet purchase and selection, power-up upgrades,
 * coin packs through billing, where the coin shop and not-enough-coins popup return to, and
 * rewarded ads. Each test begins in AtMenu, which launches past the story, waits for the menu and
 * writes the coin balance straight onto the shared meGameManager.instance, so every coin assertion
 * counts from that value. Click invokes a call by its "Class.Method" name, with an optional
 * argument after a space. Press does the same and then waits, while a bare Click is used where the
 * UI is read at once.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    public class StoreTests : GameTest
    {
        // A later launch (the story seen) with the menu up and these coins.
        private static meGameManager AtMenu(int coins)
        {
            // Coins are written after the eight-second launch wait, so whatever the launch loaded
            // is overwritten and each test starts from the balance it asks for.
            LaunchStorySeen();
            Wait(8);
            meGameManager.instance._totalCoins = coins;
            return meGameManager.instance;
        }

        /// <summary>
        /// Waiting one second after the call lets animator triggers, popups and coin updates run
        /// before the caller asserts.
        /// </summary>
        private static void Press(string call)
        {
            Click(call);
            Wait(1);
        }

        /// <summary>
        /// Returns the most recent trigger fired on the object's Animator, or null when none has
        /// fired; the tab test reads "In" or "Out" from it to tell which window opened or closed
        /// last.
        /// </summary>
        private static string LastTrigger(GameObject go)
        {
            var triggers = go.GetComponent<Animator>().Triggers;
            return triggers.Count == 0 ? null : triggers[triggers.Count - 1];
        }

        [Fact]
        public void StoreTabsSwitchWindowsAndBackReturnsToTheMenuOrTheResultScreen()
        {
            AtMenu(0);
            UIStore store = Get<UIStore>();
            Press("UIMenu.OnStoreButtonClicked");
            Assert.True(store.root.activeSelf);
            Assert.False(UIRoot.root.menu.root.activeSelf);

            // The store opens on the helmet window, so the first tab switch sends Out to it; each
            // later switch sends Out to the window showing and In to the one chosen.
            Press("UIStore.OnPowerUpsTabClicked");
            Assert.Equal("Out", LastTrigger(store.helmetWindow));
            Assert.Equal("In", LastTrigger(store.powerUpWindow));
            Press("UIStore.OnShopTabClicked");
            Assert.Equal("Out", LastTrigger(store.powerUpWindow));
            Assert.Equal("In", LastTrigger(store.coinShopWindow));
            Press("UIStore.OnHelmetsTabClicked");
            Assert.Equal("Out", LastTrigger(store.coinShopWindow));
            Assert.Equal("In", LastTrigger(store.helmetWindow));

            Press("UIStore.OnBackButtonClicked");
            Assert.False(store.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);

            // Opened from the result screen instead of the menu, Back must return there, so the
            // store has to keep track of which screen opened it.
            UIRoot.root.result.Show();
            Wait(1);
            Press("UIResultScreen.OnStoreButtonClicked");
            Assert.True(store.root.activeSelf);
            Assert.False(UIRoot.root.result.root.activeSelf);
            Press("UIStore.OnBackButtonClicked");
            Assert.False(store.root.activeSelf);
            Assert.True(UIRoot.root.result.root.activeSelf);
        }

        [Fact]
        public void HelmetIsBoughtWithCoinsThenSelectedAndWornInTheNextRun()
        {
            meGameManager game = AtMenu(0);
            var helmets = game.helmetController._helmets;
            UIHelmets ui = Get<UIHelmets>();
            Click("UIMenu.OnStoreButtonClicked");
            Wait(0.25f);    // the store has just opened on the first helmet
            Assert.Equal("STANDARD", ui.playerTitle.text);
            // A second later the title still shows the first helmet, which is already Equipped as
            // the default.
            Wait(1);
            Assert.Equal("STANDARD", ui.playerTitle.text);
            Assert.Equal(cs_StoreHelmetController.Helmet.State.Equipped, helmets[0].state);

            // Click without a wait: moving right changes the title at once.
            Click("UIHelmets.OnRightButtonClicked");
            Assert.Equal("MELON", ui.playerTitle.text);
            Assert.Equal(cs_StoreHelmetController.Helmet.State.Buy, helmets[1].state);
            // With zero coins the buy opens the not-enough-coins popup and leaves the helmet in
            // the Buy state.
            Press("UIHelmets.OnBuyButtonClick");
            Assert.True(UIPopups.root.notEnoughCoinManager.root.activeSelf);
            Assert.Equal(cs_StoreHelmetController.Helmet.State.Buy, helmets[1].state);
            Press("cs_NotEnoughCoin.cancelButtonClick");

            // Traced price: 1500 - 1000 leaves 500, and the same 1000 is added to totalCoinSpend;
            // after buying, the select button appears.
            game._totalCoins = 1500;
            Press("UIHelmets.OnBuyButtonClick");
            Assert.Equal(500, game._totalCoins);
            Assert.Equal(1000, game.totalCoinSpend);
            Assert.Equal(cs_StoreHelmetController.Helmet.State.Purchased, helmets[1].state);
            Assert.True(ui.selectButton.activeSelf);
            // Selecting moves Equipped to the new helmet and drops the old one back to Purchased,
            // so only one helmet is equipped at a time.
            Press("UIHelmets.OnSelectButtonCLick");
            Assert.Equal(cs_StoreHelmetController.Helmet.State.Equipped, helmets[1].state);
            Assert.Equal(cs_StoreHelmetController.Helmet.State.Purchased, helmets[0].state);

            // The third helmet shows LOCKED with the lock text from its own data, and no unlock
            // panel.
            Click("UIHelmets.OnRightButtonClicked");
            Assert.Equal("LOCKED", ui.lockedInfo.text);
            Assert.Equal(helmets[2].lockedInfo, ui.lockInfoDescription.text);
            Assert.False(ui.unlockPanel.activeSelf);

            Press("UIStore.OnBackButtonClicked");
            Press("UIMenu.OnStoreButtonClicked");    // each visit starts on the first helmet
            Assert.Equal("STANDARD", ui.playerTitle.text);
            Click("UIHelmets.OnRightButtonClicked");
            Assert.Equal("MELON", ui.playerTitle.text);
            Press("UIStore.OnBackButtonClicked");
            // Play applies the equipped Melon helmet to the player.
            Press("UIMenu.OnPlayButtonClicked");
            Assert.Equal(cs_StoreHelmetController.Helmets.Melon, Get<mePlayer>().playerCurrentHelmet);
        }

        [Fact]
        public void PowerUpUpgradeRaisesTheLevelForItsPriceUpToTheFullPanel()
        {
            // 20000 coins covers every magnet upgrade, so none of the presses below meet the popup
            // until the balance is cut to 100.
            meGameManager game = AtMenu(20000);
            // The enum cast, the "UpdatePowerUp 2" argument and ui.coinText[2] all use index 2 for
            // the magnet; the test relies on them matching.
            var magnet = game.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.COINMAGNET];
            UIPowerUp ui = Get<UIPowerUp>();
            Press("UIMenu.OnStoreButtonClicked");
            Press("UIStore.OnPowerUpsTabClicked");
            Assert.Equal(magnet.coinValue[0], ui.coinText[2].text);

            // The first upgrade costs 500: level reaches 2, the first loading-bar segment lights,
            // and the shown price and description move on to index 1.
            Press("UIPowerUp.UpdatePowerUp 2");
            Assert.Equal(2, magnet.levelOfUpgrade);
            Assert.Equal(19500, game._totalCoins);
            Assert.Equal(500, game.totalCoinSpend);
            Assert.True(magnet.loadingBar[1].activeSelf);
            Assert.False(magnet.loadingBar[2].activeSelf);
            Assert.Equal(magnet.upgradeDescription[1], ui.powerUpDescription[2].text);
            Assert.Equal(magnet.coinValue[1], ui.coinText[2].text);

            // Three more upgrades cost 1000, 2000 and 4000, each double the last: 20000 - 7500 =
            // 12500, at level 5.
            for (int i = 0; i < 3; i++)
                Press("UIPowerUp.UpdatePowerUp 2");
            Assert.Equal(5, magnet.levelOfUpgrade);
            Assert.Equal(20000 - 500 - 1000 - 2000 - 4000, game._totalCoins);
            Assert.True(magnet.fullUpgradePanel.activeSelf);
            Assert.False(magnet.notUpgradePanel.activeSelf);
            // At level 5 the full-upgrade panel is shown, and a further press changes neither the
            // level nor the coins.
            Press("UIPowerUp.UpdatePowerUp 2");
            Assert.Equal(5, magnet.levelOfUpgrade);
            Assert.Equal(12500, game._totalCoins);

            // Power-up 4 is upgraded twice, the first press taking it to level 2; together the two
            // take 1500, so 12500 becomes 11000.
            Press("UIPowerUp.UpdatePowerUp 4");
            Assert.Equal(2, game.powerUpController.powerUp[4].levelOfUpgrade);
            Press("UIPowerUp.UpdatePowerUp 4");
            Assert.Equal(11000, game._totalCoins);
            // With the balance cut to 100, the next upgrade fails: the level stays at 3, no coins
            // are taken and the popup opens.
            game._totalCoins = 100;
            Press("UIPowerUp.UpdatePowerUp 4");
            Assert.Equal(3, game.powerUpController.powerUp[4].levelOfUpgrade);
            Assert.Equal(100, game._totalCoins);
            Assert.True(UIPopups.root.notEnoughCoinManager.root.activeSelf);

            Press("cs_NotEnoughCoin.cancelButtonClick");
            Press("UIStore.OnBackButtonClicked");
            Press("UIMenu.OnPlayButtonClicked");
            // The pickup is taken from the pool, made active and its collider sent to the player's
            // trigger directly; the magnet duration of 30 shows the upgraded level carried into
            // the run.
            GameObject pickup = Get<meChunkContentPool>().GetRequiredGameObject("CoinMagnet");
            pickup.SetActive(true);
            Engine.SendMessage(Get<mePlayer>().gameObject, "OnTriggerEnter2D", pickup.GetComponent<Collider2D>());
            Assert.Equal(30f, Get<mePlayer>().magnetEffectTimeDuration);
        }

        [Fact]
        public void CoinPackIsCreditedOnlyWhenBillingAnswersPaid()
        {
            meGameManager game = AtMenu(0);
            var packs = game.coinShop.uiShopCard;
            Press("UIMenu.OnStoreButtonClicked");
            Press("UIStore.OnShopTabClicked");

            // Without a paid answer from billing, the purchase overlay shows and then closes with
            // no coins credited and no success popup.
            packs[2].OnPuchaseClick();
            Assert.True(UIRoot.root.bgPurchasePop.activeSelf);
            Wait(1);
            Assert.False(UIRoot.root.bgPurchasePop.activeSelf);
            Assert.Equal(0, game._totalCoins);
            Assert.False(UIPopups.root.uiPurchaseSucessfull.root.activeSelf);

            // Billing answers paid only inside the try; the finally resets it, so a failed
            // assertion cannot leave later purchases paid.
            StandInBilling.AnswerPaidForTest(true);
            try
            {
                packs[2].OnPuchaseClick();
                Wait(1);
                // The pack at index 2 credits 35000; the pack at index 0 then adds 5000, for
                // 40000.
                Assert.Equal(35000, game._totalCoins);
                Assert.True(UIPopups.root.uiPurchaseSucessfull.root.activeSelf);
                Press("cs_purchaseSucess.cancelButtonClick");
                Assert.False(UIPopups.root.uiPurchaseSucessfull.root.activeSelf);
                Assert.False(UIRoot.root.bgPurchasePop.activeSelf);

                packs[0].OnPuchaseClick();
                Wait(1);
                Assert.Equal(40000, game._totalCoins);
            }
            finally
            {
                StandInBilling.AnswerPaidForTest(false);
            }
            // Queued analytics events are sent on this flush. Only the first purchase logs
            // First_Purchase_Made, so coinpack_3 appears and coinpack_1, bought second, does not.
            meAnalyticsManager.instance.FireEventAndClearList();
            Assert.Contains("First_Purchase_Made(IAP_ID=coinpack_3)", FirebaseAnalytics.Logged);
            Assert.DoesNotContain("First_Purchase_Made(IAP_ID=coinpack_1)", FirebaseAnalytics.Logged);

            // Offline, the purchase stops at an info popup and the balance stays at 40000.
            Application.internetReachability = NetworkReachability.NotReachable;
            packs[1].OnPuchaseClick();
            Wait(1);
            Assert.True(UIPopups.root.infoPop.root.activeSelf);
            Assert.Equal("INTERNET NOT AVAILABLE", UIPopups.root.infoPop.prompt.headerText.text);
            Assert.Equal(40000, game._totalCoins);
        }
    
        [Fact]
        public void CoinShopAndNotEnoughCoinsReturnToWhatOpenedThem()
        {
            meGameManager game = AtMenu(0);
            cs_NotEnoughCoin notEnough = UIPopups.root.notEnoughCoinManager;
            cs_InLevelShop shop = UIPopups.root.inLevelShopManager;
            // The menu's storeButtonClick opens the in-level coin shop, not the full store opened
            // by OnStoreButtonClicked.
            Press("UIMenu.storeButtonClick");
            Assert.True(shop.root.activeSelf);
            Press("cs_InLevelShop.onBackButtonClick");
            Assert.False(shop.root.activeSelf);
            Assert.True(UIRoot.root.menu.root.activeSelf);

            UIStore store = Get<UIStore>();
            Press("UIMenu.OnStoreButtonClicked");
            Press("UIStore.OnPowerUpsTabClicked");
            // With zero coins, power-up 0 cannot be upgraded, and cancelling the popup leaves the
            // store open.
            Press("UIPowerUp.UpdatePowerUp 0");
            Assert.True(notEnough.root.activeSelf);
            Press("cs_NotEnoughCoin.cancelButtonClick");
            Assert.False(notEnough.root.activeSelf);
            Assert.True(store.root.activeSelf);
            Press("UIPowerUp.UpdatePowerUp 0");
            // From inside the store, the popup's store button switches to the coin shop tab rather
            // than opening the in-level shop.
            Press("cs_NotEnoughCoin.storeButtonClicked");
            Assert.False(notEnough.root.activeSelf);
            Assert.False(shop.root.activeSelf);
            Assert.Equal("In", LastTrigger(store.coinShopWindow));
            Press("UIStore.OnBackButtonClicked");

            Press("UIMenu.OnPlayButtonClicked");
            // The revive offer is raised directly by message during the run.
            Engine.SendMessage(Get<mePlayer>().gameObject, "ShowReviveOption", null);
            Wait(1);
            // Spending coins with none hides revive behind the popup; going on to the in-level
            // shop and backing out returns to revive.
            Press("meRevivePlayer.SpendCoins");
            Assert.True(notEnough.root.activeSelf);
            Assert.False(UIRoot.root.revive.root.activeSelf);
            Press("cs_NotEnoughCoin.storeButtonClicked");
            Assert.True(shop.root.activeSelf);
            Press("cs_InLevelShop.onBackButtonClick");
            Assert.False(shop.root.activeSelf);
            Assert.True(UIRoot.root.revive.root.activeSelf);
            Wait(1);
            Press("meRevivePlayer.SpendCoins");
            Press("cs_NotEnoughCoin.cancelButtonClick");
            Assert.False(notEnough.root.activeSelf);
            Assert.True(UIRoot.root.revive.root.activeSelf);

            // From the pause screen, skipping a mission also needs coins; closing the shop returns
            // to pause with timeScale still 0.
            UIRoot.root.revive.Hide();
            Wait(1);
            Press("UIHUD.OnPauseButtonClicked");
            Assert.True(UIRoot.root.pause.root.activeSelf);
            Press("cs_MissionController.skipMission 0");
            Assert.True(notEnough.root.activeSelf);
            Press("cs_NotEnoughCoin.storeButtonClicked");
            Assert.True(shop.root.activeSelf);
            Press("cs_InLevelShop.onBackButtonClick");
            Assert.False(shop.root.activeSelf);
            Assert.True(UIRoot.root.pause.root.activeSelf);
            Assert.Equal(0, Time.timeScale);
        }

        [Fact]
        public void RewardedAdsReachTheScreenThatAskedAndAreCounted()
        {
            meGameManager game = AtMenu(0);
            UIStore store = Get<UIStore>();
            Press("UIMenu.OnStoreButtonClicked");
            Assert.True(store.watchAdsButton.interactable);
            // One watched ad adds 100 coins, counts one video and updates the HUD coin text.
            Press("UIStore.OnWatchAdButtonClicked");
            Assert.Equal(1, game.totalVideoAdsWatched);
            Assert.Equal(100, game._totalCoins);
            Assert.Equal("100", UIRoot.root.hud.coinText.text);
            Assert.True(store.coinParticle.activeSelf);
            // 2.1 seconds covers the coin particle's display, after which the button can be used
            // again.
            Wait(2.1f);
            Assert.False(store.coinParticle.activeSelf);
            Assert.True(store.watchAdsButton.interactable);
            // Debug.Lines holds the logged output; the close message shows the ad ran to its end.
            Assert.Contains("ADMOB : Ads Closed", Debug.Lines);

            Application.internetReachability = NetworkReachability.NotReachable;
            // Offline, an info popup opens, the button stays usable and neither the ad count nor
            // the coins change.
            Press("UIStore.OnWatchAdButtonClicked");
            Assert.True(UIPopups.root.infoPop.root.activeSelf);
            Assert.True(store.watchAdsButton.interactable);
            Assert.Equal(1, game.totalVideoAdsWatched);
            Assert.Equal(100, game._totalCoins);
            Press("UIPopInfo.ONButtonPress");
            // Reachability is restored so the result-screen ad below can play.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Press("UIStore.OnBackButtonClicked");

            // Showing the result screen adds the session's 40 coins (100 to 140); its ad adds
            // another 40 (180) and counts a second video.
            game.sessionCoinValue = 40;
            UIRoot.root.result.Show();
            Wait(3);
            Assert.Equal(140, game._totalCoins);
            Press("UIResultScreen.watchAdClick");
            Assert.Equal(180, game._totalCoins);
            Assert.Equal(2, game.totalVideoAdsWatched);

            Press("UIResultScreen.OnHomeButtonClicked");
            Press("UIMenu.OnPlayButtonClicked");
            Engine.SendMessage(Get<mePlayer>().gameObject, "ShowReviveOption", null);
            Wait(1);
            // Reviving by ad closes the revive screen, counts one revive try and a third watched
            // video.
            Press("meRevivePlayer.WatchAd");
            Assert.False(UIRoot.root.revive.root.activeSelf);
            Assert.Equal(1, game.reviveTry);
            Assert.Equal(3, game.totalVideoAdsWatched);
        }
}
}
