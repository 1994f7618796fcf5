using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game anew on the menu with no saved prefs, as the example does,
/// and reads the game's log, the screen and the prefs.</summary>
public abstract class GameTest
{
    protected readonly GameHost game;
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        CarSelectionHandler.carIndex = 0; // a new start of the game begins on car 1
        Console.SetOut(log);
        game = new GameHost();
        AdManager.instance.VideoSkipped = AdManager.instance.AnswerPaid = false;
    }

    /// <summary>Runs the commands; each must print nothing, as a tap on a shown button does.</summary>
    protected void Do(params string[] lines)
    {
        foreach (var line in lines) Assert.Equal("", game.Do(line));
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static bool Shown(string name) => GameObject.Find(name);
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static int Coins => PlayerPrefs.GetInt(GameEnums.TotalCoins);
    protected static int Levels => PlayerPrefs.GetInt(GameEnums.LevelsUnlocked);
    protected static string Bought => PlayerPrefs.GetString(GameEnums.vehicleBought);
    protected static Material MaterialOf(string name) => GameObject.Find(name).GetComponent<MeshRenderer>().material;

    /// <summary>Loads the scene that shows again, as coming back to it does.</summary>
    protected void Reload()
    {
        SceneManager.LoadScene(Scene);
        Do("wait 0.02");
    }

    protected void ToCars(int coins = 0)
    {
        PlayerPrefs.SetInt(GameEnums.TotalCoins, coins);
        Do("tap PlayBtn", "wait 0.04");
    }

    /// <summary>Starts level n with the car shown; the tutorial counts as seen unless told not to.</summary>
    protected void ToLevel(int n, bool tutorialSeen = true)
    {
        if (tutorialSeen) PlayerPrefs.SetInt(GameEnums.Tutorial, 1);
        if (Scene == "MenuScene") ToCars();
        Do("tap SelectBtn", "tap Level" + n, "wait 0.04");
    }

    /// <summary>Lets the level's time run out; the timer must be running.</summary>
    protected void RunOut()
    {
        GameManager.mee.LevelTime[LevelSelectionHandler.LevelToLoad - 1] = 0.1f;
        Do("wait 0.2");
    }
}
