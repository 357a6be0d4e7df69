using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BootTests : GameTest
    {
        [Fact]
        public void FirstLaunchWritesDefaultsOnceAndKeepsThemLater()
        {
            Launch();
            Assert.Equal(1, PlayerPrefs.GetInt("isFirstTime"));
            Assert.Equal(1, PlayerPrefs.GetInt("music"));
            Assert.Equal(0, PlayerPrefs.GetInt("ratebutton"));

            PlayerPrefs.SetInt("music", 0);
            Launch();
            Assert.Equal(0, PlayerPrefs.GetInt("music"));
        }
    }
}
