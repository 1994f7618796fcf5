/*
 * Checks the menu scene: the defaults saved on a first start, the switch between pages, the Play
 * path through LoadingScene, adding coins and the Play button's pulse.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void AFirstStartWritesTheSavedDefaultsAndShowsZeroCoins()
    {
        // The test constructor deleted all prefs, so these keys exist only because the start wrote
        // them: 0 coins, 1 level, car 1 owned, paint 1 of each car unlocked and three flags set to
        // 0.
        Assert.True(PlayerPrefs.HasKey(GameEnums.TotalCoins));
        Assert.Equal(0, Coins);
        Assert.Equal(1, Levels);
        Assert.Equal("1000000000", Bought);
        Assert.All(Enumerable.Range(1, 10), n => Assert.Equal("10000", PlayerPrefs.GetString("UnlockTexture" + n)));
        foreach (var key in new[] { GameEnums.UnlockAllLevelsPopup, GameEnums.UnlockAllCarsPopup, GameEnums.UnlockAllresumes })
            Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0);
        Assert.Contains("TotalCoinsText: 0\n", game.Do("show"));

        // a later start keeps what was saved
        PlayerPrefs.SetInt(GameEnums.TotalCoins, 300);
        PlayerPrefs.SetString(GameEnums.vehicleBought, "1100000000");
        Assert.Contains("TotalCoinsText: 300\n", new GameHost().Do("show"));
        Assert.Equal("1100000000", Bought);
    }

    [Fact]
    public void SettingsShowsTheSettingsPageAndHomeBringsTheMenuBack()
    {
        Do("tap SettingBtn");
        Assert.True(Shown("SettingsPage"));
        Assert.False(Shown("MenuPage"));
        Do("tap HomeBtn");
        Assert.True(Shown("MenuPage"));
        Assert.False(Shown("SettingsPage"));
    }

    [Fact]
    public void PlayGoesThroughTheLoadingSceneToTheCarPage()
    {
        Do("tap PlayBtn", "wait 0.02");
        Assert.Equal("LoadingScene", Scene);
        Do("wait 0.02");
        Assert.Equal("LevelsSelection", Scene);
        Assert.True(Shown("CarSelectionPage"));
        Assert.False(Shown("LevelSelectionPage"));
    }

    [Fact]
    public void AddCoinsSavesAndShowsTheNewCount()
    {
        // 250 and then 50 add up to 300, both in prefs and in the menu text.
        MenuPageHandler.AddCoins(250);
        MenuPageHandler.AddCoins(50);
        Assert.Equal(300, Coins);
        Assert.Equal("300", TextOf("TotalCoinsText"));
    }

    [Fact]
    public void ThePlayButtonShrinksAndGrowsBetweenFullAndNineTenthsScale()
    {
        // Seven samples taken 0.1 s apart cover 0.7 s. Every scale stays between 0.9 and 1; it
        // falls from sample 0 to sample 2 and rises from sample 4 to sample 6.
        var scales = new List<float>();
        for (int i = 0; i < 7; i++)
        {
            Do("wait 0.1");
            scales.Add(GameObject.Find("PlayBtn").transform.localScale.x);
        }
        Assert.All(scales, s => Assert.InRange(s, 0.9f, 1f));
        Assert.True(scales[2] < scales[0], "it shrinks for the first 0.35 s");
        Assert.True(scales[6] > scales[4], "it grows for the next 0.35 s");
    }
}
