/*
 * Checks what happens inside a level: spawning from the level number, the camera hand-off, themes,
 * the tutorial, the resume page after a time-out or a drop, finish rewards, pause, and the camera
 * and swipe controls. Wait advances game time, while drop, checkpoint and finish trigger level
 * events through the host. Two tests register the Playarea scene again so they can set GameManager
 * or ChangeTexture fields right after game.Playarea builds it. AdManager's VideoSkipped flag
 * decides whether a video counts as watched.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayareaTests : GameTest
{
    /// <summary>
    /// The player's rigidbody. isKinematic is true while the resume page holds the car still.
    /// </summary>
    static Rigidbody Car => GameObject.Find("PlayerCar").GetComponent<Rigidbody>();

    [Fact]
    public void ALevelSpawnsItsThemeLevelCarAndGoodsThenHandsTheCamerasOn()
    {
        // Level 3 brings theme 3, level 3 and cargo 3, plus the car 1 body chosen on the car page;
        // the goods start at GoodsSpawnPoint.
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 3);
        ToLevel(3);
        Assert.True(Shown("Theme3(Clone)") && Shown("Level3(Clone)") && Shown("Car1Body") && Shown("Cargo3"));
        Assert.Equal("PlayerCar", GameObject.FindGameObjectWithTag("Player").name);
        Assert.Equal(GameObject.Find("GoodsSpawnPoint").transform.position, GameObject.Find("Goods").transform.position);
        var start = GameObject.FindGameObjectWithTag("StartCamera");
        var second = GameObject.FindGameObjectWithTag("SecondCamera");
        // After 1 s the start camera gives way to the second camera, and the timer still shows
        // nothing. After 2 more seconds the RCC camera takes over, and a further second shows
        // 01:09.
        Do("wait 1");
        Assert.False(start.activeSelf);
        Assert.True(second.activeSelf);
        Assert.Equal("", TextOf("TimerText"));
        Do("wait 2");
        Assert.False(second.activeSelf);
        Assert.True(Shown("RccCamera"));
        Do("wait 1");
        Assert.Equal("01:09", TextOf("TimerText"));
    }

    [Fact]
    public void InTestingModeStartUsesTheInspectorsNumbers()
    {
        ToCars();
        Do("tap SelectBtn");
        // The callback builds the scene with game.Playarea and then sets isTesting and the four
        // numbers. The spawned theme, level, car and cargo follow these numbers, even though level
        // 1 was tapped.
        Engine.RegisterScene("Playarea", () =>
        {
            game.Playarea();
            GameManager.mee.isTesting = true;
            GameManager.mee.ThemeNumber = 2;
            GameManager.mee.LevelNum = 5;
            GameManager.mee.CarNum = 4;
            GameManager.mee.GoodsNum = 6;
        });
        Do("tap Level1", "wait 0.04");
        Assert.True(Shown("Theme2(Clone)") && Shown("Level5(Clone)") && Shown("Car4Body") && Shown("Cargo6"));
        Assert.True(Shown("PlayerCar") && Shown("Goods"));
    }

    /// <summary>
    /// Each row gives a level, a ThemeCount and the expected material set. For level 1 the set
    /// follows ThemeCount (0 gives Summer, 1 gives Winter). Level 4 gives Winter and level 6 gives
    /// Summer, whatever their ThemeCount. Only Winter sets a skybox; Summer leaves it null.
    /// </summary>
    [Theory]
    [InlineData(4, 0, "Winter")]
    [InlineData(6, 1, "Summer")]
    [InlineData(1, 1, "Winter")]
    [InlineData(1, 0, "Summer")]
    public void TheThemeTakesItsMaterialsByThemeCountButLevels4And6AreFixed(int level, int themeCount, string set)
    {
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
        ToCars();
        Do("tap SelectBtn");
        Engine.RegisterScene("Playarea", () =>
        {
            game.Playarea();
            ChangeTexture.mee.ThemeCount = themeCount;
        });
        Do("tap Level" + level, "wait 0.04");
        Assert.Equal("Ground_" + set, MaterialOf("Ground").name);
        Assert.Equal(new[] { "Road_" + set, "Wall_" + set }, GameObject.Find("Road").GetComponent<MeshRenderer>().materials.Select(m => m.name));
        Assert.Equal("Cliff_" + set, MaterialOf("Hill").name);
        Assert.Equal("Trees_04_" + set, MaterialOf("Tree").name);
        Assert.Equal(set == "Winter" ? "Snow_Skybox" : null, RenderSettings.skybox?.name);
    }

    [Fact]
    public void TheTutorialShowsInTheFirstLevelUntilItsLastPage()
    {
        // With the tutorial flag unset, level 1 opens on page 1, and three TutorialBtn taps step
        // through the pages until the tutorial hides.
        ToLevel(1, tutorialSeen: false);
        Assert.True(Shown("TutorialPage1"));
        Do("tap TutorialBtn");
        Assert.True(Shown("TutorialPage2"));
        Assert.False(Shown("TutorialPage1"));
        Do("tap TutorialBtn", "tap TutorialBtn");
        Assert.False(Shown("TutorialObj"));
        // After the tutorial has been completed once, a new start of level 1 does not show it,
        // even though ToLevel leaves the flag unset.
        Do("finish", "tap NextBtn", "wait 0.04");
        ToLevel(1, tutorialSeen: false);
        Assert.False(Shown("TutorialObj"));
    }

    [Fact]
    public void WhenTheTimeRunsOutTheResumePageCountsDownOnceToTheFailPopup()
    {
        ToLevel(1);
        Do("wait 4");
        Assert.Equal("00:59", TextOf("TimerText"));
        // RunOut opens the resume page. Its fill drops by about 0.2 each second, so after 1 + 4 s
        // the fail popup replaces it. Six more seconds show the page does not open a second time,
        // and the timer stays at 00:00.
        RunOut();
        Assert.True(Shown("WatchVideoPopup"));
        float fill = GameManager.mee.Resumefillimg.fillAmount;
        Do("wait 1");
        Assert.Equal(fill - 0.2f, GameManager.mee.Resumefillimg.fillAmount, 0.01f);
        Do("wait 4");
        Assert.False(Shown("WatchVideoPopup"));
        Assert.True(Shown("LevelFailPopup"));
        Do("wait 6");
        Assert.False(Shown("WatchVideoPopup"));
        Assert.True(Shown("LevelFailPopup"));
        Assert.Equal("00:00", TextOf("TimerText"));
    }

    [Fact]
    public void DroppedGoodsOpenTheResumePageAndAreDestroyed()
    {
        ToLevel(1);
        // A drop destroys the goods and opens the resume page.
        Do("drop");
        Assert.True(Shown("WatchVideoPopup"));
        Assert.False(Shown("Goods"));
    }

    [Fact]
    public void AVideoWatchedAfterATimeOutGivesThirtySecondsMoreAndFreesTheCar()
    {
        ToLevel(1);
        Do("wait 3");
        RunOut();
        Assert.True(Car.isKinematic);
        // A skipped video leaves the popup up and the car kinematic. A watched one closes the
        // popup and frees the car.
        AdManager.instance.VideoSkipped = true;
        Do("tap WatchVideoBtn");
        Assert.True(Shown("WatchVideoPopup") && Car.isKinematic);
        AdManager.instance.VideoSkipped = false;
        Do("tap WatchVideoBtn");
        Assert.False(Shown("WatchVideoPopup") || Car.isKinematic);
        Do("wait 1");
        // A second after the video the timer reads 00:29, so the time-out gave 30 more seconds.
        Assert.Equal("00:29", TextOf("TimerText"));
        // Six more seconds pass with neither the resume page nor the fail popup, so the earlier
        // countdown does not carry on.
        Do("wait 6");
        Assert.False(Shown("WatchVideoPopup") || Shown("LevelFailPopup"));
    }

    [Fact]
    public void AVideoWatchedAfterADropPutsTheCarBackAndBringsNewGoods()
    {
        ToLevel(1);
        var car = GameObject.Find("PlayerCar").transform;
        // The car is moved away first so that its return to StartPos can be seen.
        car.position = new Vector3(0, 0, 30);
        Do("drop", "tap WatchVideoBtn");
        Assert.Equal(GameObject.Find("StartPos").transform.position, car.position);
        // New goods appear between 0.6 and 0.8 s after the video, at GoodsSpawnPoint.
        Do("wait 0.6");
        Assert.False(Shown("Goods"));
        Do("wait 0.2");
        Assert.Equal(GameObject.Find("GoodsSpawnPoint").transform.position, GameObject.Find("Goods").transform.position);
        // After a checkpoint event, a second drop and video put the car at Checkpoint instead of
        // StartPos.
        Do("checkpoint", "drop", "tap WatchVideoBtn");
        Assert.Equal(GameObject.Find("Checkpoint").transform.position, car.position);
    }

    [Fact]
    public void WithResumesUnlockedContinueIsFreeAndCloseShowsTheFailPopupForGood()
    {
        PlayerPrefs.SetInt(GameEnums.UnlockAllresumes, 1);
        ToCars(coins: 800);
        ToLevel(1);
        Do("drop");
        // With resumes unlocked, the page offers Continue instead of the video and unlock buttons,
        // and Continue brings goods back within 0.8 s.
        Assert.False(Shown("WatchVideoBtn") || Shown("UnlockResumesBtn"));
        Do("tap ContinueBtn", "wait 0.8");
        Assert.False(Shown("WatchVideoPopup"));
        Assert.True(Shown("Goods"));
        Do("wait 3");
        RunOut();
        Assert.True(Shown("ContinueBtn"));
        // Close goes to the fail popup showing the saved 800 coins, and the resume page does not
        // return later.
        Do("tap CloseBtn");
        Assert.True(Shown("LevelFailPopup"));
        Assert.Equal("800", TextOf("LF_TotalScoreText"));
        Do("wait 6");
        Assert.False(Shown("WatchVideoPopup"));
    }

    [Fact]
    public void FinishingPaysScoreAndRewardOnceAndUnlocksOnlyPastTheHighestLevel()
    {
        // Starting from 100 coins, finishing level 1 pays a score taken from ScoreArray plus a
        // reward of 1500. Coins becomes 100 + score + 1500, and Levels goes from 1 to 2.
        ToCars(coins: 100);
        ToLevel(1);
        Do("finish");
        Assert.True(Shown("LevelCompletePopup"));
        int score = int.Parse(TextOf("LevelsScoreText"));
        Assert.Contains(score, GameManager.mee.ScoreArray);
        Assert.Equal("1500", TextOf("LC_LevelRewardsText"));
        Assert.Equal((score + 1500).ToString(), TextOf("LC_CoinsText"));
        Assert.Equal(100 + score + 1500, Coins);
        Assert.Equal(Coins.ToString(), TextOf("LC_TotalScoreText"));
        Assert.Equal(2, Levels);
        // Calling LoadLevelComplete a second time changes neither coins nor levels, so each finish
        // pays out once.
        GameManager.mee.LoadLevelComplete();
        Assert.Equal(100 + score + 1500, Coins);
        Assert.Equal(2, Levels);

        Do("tap NextBtn", "wait 0.04");
        ToLevel(1);
        // Replaying level 1 with LevelTime set to 30 gives a reward of 1000 and no new level,
        // because level 2 is already unlocked.
        GameManager.mee.LevelTime[0] = 30;
        Do("finish");
        Assert.Equal("1000", TextOf("LC_LevelRewardsText"));
        Assert.Equal(2, Levels);
        // 34 s after the finish the resume page has not opened, so a finished level's timer does
        // not run out.
        Do("wait 34");
        Assert.False(Shown("WatchVideoPopup"));

        // With all 10 levels unlocked, finishing level 10 keeps Levels at 10.
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
        Do("tap NextBtn", "wait 0.04");
        ToLevel(10);
        Do("finish");
        Assert.Equal(10, Levels);
    }

    [Fact]
    public void DoubleCoinsAfterAWatchedVideoAddTwiceTheCoinsEarned()
    {
        ToLevel(1);
        Do("finish");
        // earned is the score plus the reward shown on the popup. A skipped video adds nothing; a
        // watched one adds earned twice more.
        int earned = int.Parse(TextOf("LC_CoinsText")), total = Coins;
        AdManager.instance.VideoSkipped = true;
        Do("tap GetDoubleCoinsBtn");
        Assert.Equal(total, Coins);
        AdManager.instance.VideoSkipped = false;
        Do("tap GetDoubleCoinsBtn");
        Assert.Equal(total + 2 * earned, Coins);
        Assert.Equal(Coins.ToString(), TextOf("LC_TotalScoreText"));
    }

    [Fact]
    public void PauseStopsTimeASecondLaterAndResumeRunsItAgain()
    {
        ToLevel(1);
        // The pause popup shows at once, but timeScale only drops to 0 between 0.9 and 1.1 s after
        // the tap; while paused, the timer text holds.
        Do("wait 3", "tap PauseBtn", "wait 0.9");
        Assert.True(Shown("PausePopup"));
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.2");
        Assert.Equal(0, Time.timeScale);
        string held = TextOf("TimerText");
        Do("wait 2");
        Assert.Equal(held, TextOf("TimerText"));
        Do("tap ResumeBtn", "wait 1");
        Assert.False(Shown("PausePopup"));
        Assert.NotEqual(held, TextOf("TimerText"));
        // Retry from the pause popup closes it and shows the fail popup.
        Do("tap PauseBtn", "tap Pause_RetryBtn");
        Assert.True(Shown("LevelFailPopup"));
        Assert.False(Shown("PausePopup"));
    }

    [Fact]
    public void LeavingGoesToTheScenesThatTheButtonsName()
    {
        ToLevel(1);
        // MoreGames only logs the AdManager call. Next goes through LoadingScene to
        // LevelsSelection, Home goes to MenuScene, and Retry goes to LevelsSelection.
        Do("finish", "tap MoreGamesBtn");
        Assert.Contains("AdManager: ShowMoreGames", log.ToString());
        Do("tap NextBtn", "wait 0.02");
        Assert.Equal("LoadingScene", Scene);
        Do("wait 0.02");
        Assert.Equal("LevelsSelection", Scene);
        ToLevel(1);
        Do("finish", "tap HomeBtn", "wait 0.04");
        Assert.Equal("MenuScene", Scene);
        ToLevel(1);
        Do("finish", "tap RetryBtn", "wait 0.02");
        Assert.Equal("LevelsSelection", Scene);
    }

    [Fact]
    public void TheCameraButtonSwitchesBetweenTheDriverViewWithCockpitAndTheCar()
    {
        ToLevel(1);
        // After the first 3 s, each CameraBtn tap switches the RCC camera's target between
        // DriverCam, with the cockpit shown, and the car, with the cockpit hidden.
        Do("wait 3", "tap CameraBtn");
        Assert.Same(GameObject.Find("DriverCam"), RCC_Camera.mee.Target);
        Assert.True(Shown("Cockpit"));
        Do("tap CameraBtn");
        Assert.Same(GameObject.Find("PlayerCar"), RCC_Camera.mee.Target);
        Assert.False(Shown("Cockpit"));
        Do("tap CameraBtn");
        Assert.Same(GameObject.Find("DriverCam"), RCC_Camera.mee.Target);
    }

    [Fact]
    public void ASwipeTurnsTheViewAboutTheVerticalAxisOnlyWhileHeld()
    {
        ToLevel(1);
        // Swiping 5 and then -2 leaves MParent turned to 6 degrees about y, with x and z at 0.
        Do("swipe 5", "swipe -2");
        Assert.Equal(new Vector3(0, 6, 0), GameObject.Find("MParent").transform.eulerAngles);
        // A Mouse X value on its own, with no swipe held, leaves the angle at 6.
        Engine.SetAxis("Mouse X", 5);
        Do("wait 0.1");
        Engine.SetAxis("Mouse X", 0);
        Assert.Equal(6, GameObject.Find("MParent").transform.eulerAngles.y);
    }
}
