using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BootTests : GameTest
    {
        // J1: the first launch writes the defaults, shows the splash and the story, and 10 s later starts the first
        // run; quitting saves, and the next launch shows the main menu with the saved coins.
        [Fact]
        public void FirstLaunchPlaysTheStoryThenTheNextLaunchShowsTheMenuWithTheSavedCoins()
        {
            Launch();
            Assert.Equal(1, PlayerPrefs.GetInt("isFirstTime"));
            Assert.Equal(1, PlayerPrefs.GetInt("music"));
            Assert.Equal(0, PlayerPrefs.GetInt("storyPlay"));

            Wait(6);
            Assert.True(Get<UISplash>().storyRoot.activeSelf);
            Assert.False(Get<UIMenu>().root.activeSelf);
            Wait(11);
            Assert.Equal(meGameManager.GameState.InGame, meGameManager.instance.gameState);
            Assert.Equal(1, PlayerPrefs.GetInt("storyPlay"));

            meGameManager.instance.UpdateCoins(250, meGameManager.CoinCollectState.InUI);
            Engine.Quit();

            Launch();
            Wait(6);
            Assert.False(Get<UISplash>().storyRoot.activeSelf);
            Assert.True(Get<UIMenu>().root.activeSelf);
            Assert.Equal(250, meGameManager.instance._totalCoins);
            Assert.Equal("250", UIRoot.root.hud.coinText.text);
        }

        // InitGame writes its defaults only when they are absent, so a saved setting survives the next start.
        [Fact]
        public void DefaultsAreWrittenOnceAndSavedSettingsSurvive()
        {
            Launch();
            PlayerPrefs.SetInt("music", 0);
            Launch();
            Assert.Equal(0, PlayerPrefs.GetInt("music"));
        }
    }
}
