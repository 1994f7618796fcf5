/*
 * Checks the level page and the store page of the level-selection scene. LevelsUnlocked counts how
 * many levels, from level 1, can be played. Those levels have interactable buttons, and every
 * level above the count shows a LockedLevel object. The store's three offers unlock levels, cars
 * or both through AdManager, which answers unpaid unless AnswerPaid is set, so tests toggle that
 * flag to take either path. The store's AllAnims array is read directly to see which offer is
 * animating.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelAndStoreTests : GameTest
{
    [Fact]
    public void UnlockedLevelsCanBeTappedAndTheOthersShowTheirLocks()
    {
        // With 4 of 10 levels unlocked, buttons 1 to 4 are interactable, levels 5 to 10 show
        // locks, and the content sits at x = -950.
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 4);
        ToCars();
        Do("tap SelectBtn");
        for (int n = 1; n <= 10; n++)
        {
            Assert.Equal(n <= 4, GameObject.Find("Level" + n).GetComponent<Button>().interactable);
            Assert.Equal(n > 4, Shown("LockedLevel" + n));
        }
        Assert.True(Shown("UnlockAllLevelsBtn"));
        Assert.Equal(-950, GameObject.Find("levelsContent").transform.localPosition.x);

        // With all 10 levels unlocked, the unlock-all button is hidden and the content stays at x
        // = 0.
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
        Reload();
        Do("tap SelectBtn");
        Assert.True(GameObject.Find("Level10").GetComponent<Button>().interactable);
        Assert.False(Shown("UnlockAllLevelsBtn"));
        Assert.Equal(0, GameObject.Find("levelsContent").transform.localPosition.x);
    }

    [Fact]
    public void AnUnlockedLevelLoadsThePlayareaAndALockedOneOnlyAsksForAPurchase()
    {
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 2);
        ToCars();
        Do("tap SelectBtn");
        // Tapping a button that is not interactable makes the host print a message, which would
        // fail Do, so game.Do is called directly to read that message.
        Assert.Equal("Level3 is not interactable\n", game.Do("tap Level3"));
        // Level 3's lock starts purchase item 2, which is answered unpaid, so Levels stays at 2
        // and the scene does not change.
        Do("tap LockedLevel3", "wait 0.04");
        Assert.Contains("BuyItem 2 answered unpaid", log.ToString());
        Assert.Equal(2, Levels);
        Assert.Equal("LevelsSelection", Scene);
        // Level 2 loads through LoadingScene into Playarea, with LevelToLoad set to 2.
        Do("tap Level2", "wait 0.02");
        Assert.Equal("LoadingScene", Scene);
        Do("wait 0.02");
        Assert.Equal("Playarea", Scene);
        Assert.Equal(2, LevelSelectionHandler.LevelToLoad);
    }

    [Fact]
    public void LevelPageButtonsOpenTheStoreCloseThePopupAndGoBack()
    {
        ToCars();
        Do("tap SelectBtn", "tap StoreBtn");
        Assert.True(Shown("StorePage"));
        Assert.False(Shown("LevelSelectionPage"));
        Do("tap BackBtn");
        Assert.True(Shown("LevelSelectionPage"));
        Assert.False(Shown("StorePage"));
        Do("tap UnlockAllLevelsBtn");
        Assert.True(Shown("UnlockAllLevelsPopup"));
        Do("tap UnlockLevels_NoBtn");
        Assert.False(Shown("UnlockAllLevelsPopup"));
        Do("tap BackBtn");
        Assert.True(Shown("CarSelectionPage"));
        Assert.False(Shown("LevelSelectionPage"));
    }

    /// <summary>
    /// Returns the index of the single enabled animation among the store's offers. Assert.Single
    /// fails the test if none, or more than one, is enabled.
    /// </summary>
    static int EnabledOffer()
    {
        var anims = GameObject.Find("StorePage").GetComponent<StoreHandler>().AllAnims;
        Assert.Single(anims, a => a.enabled);
        return Array.FindIndex(anims, a => a.enabled);
    }

    [Fact]
    public void TheStoreShowsCoinsHidesOwnedOffersAndAnimatesOneOfferInTurn()
    {
        // With all levels unlocked the level offer hides. Cars are still unowned, so the car offer
        // and the all offer show.
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
        ToCars(coins: 700);
        Do("tap StoreBtn", "wait 0.02");
        Assert.Equal("700", TextOf("StoreCoinsText"));
        Assert.False(Shown("UnlockLevelsBtn"));
        Assert.True(Shown("UnlockCarsBtn") && Shown("UnlockAllBtn"));
        int offer = EnabledOffer();

        // Once every car is owned too, all offers hide, and after the reload the enabled animation
        // is the next of the four, wrapping from 3 back to 0.
        PlayerPrefs.SetString(GameEnums.vehicleBought, "1111111111");
        Reload();
        Do("tap StoreBtn", "wait 0.02");
        Assert.False(Shown("UnlockLevelsBtn") || Shown("UnlockCarsBtn") || Shown("UnlockAllBtn"));
        Assert.Equal((offer + 1) % 4, EnabledOffer());
    }

    [Fact]
    public void StoreOffersUnlockLevelsCarsOrBothOnlyWhenPaid()
    {
        // Unpaid, the three taps leave Levels at 1 and Bought at its default, and item 3 appears
        // in the log.
        ToCars();
        Do("tap StoreBtn", "wait 0.02", "tap UnlockLevelsBtn", "tap UnlockCarsBtn", "tap UnlockAllBtn");
        Assert.Equal(1, Levels);
        Assert.Equal("1000000000", Bought);
        Assert.Contains("BuyItem 3 answered unpaid", log.ToString());

        // Once paid, the level offer sets Levels to 10, makes level 10 interactable and hides both
        // the store offer and the level page's unlock-all button.
        AdManager.instance.AnswerPaid = true;
        Do("tap UnlockLevelsBtn");
        Assert.Equal(10, Levels);
        Assert.True(LevelSelectionHandler.mee.Levels[9].GetComponent<Button>().interactable);
        Assert.False(Shown("UnlockLevelsBtn") || LevelSelectionHandler.mee.UnlockAllLevelsBtn.activeSelf);
        // The paid car offer marks all ten cars as owned and hides the car page's unlock-all
        // button as well.
        Do("tap UnlockCarsBtn");
        Assert.Equal("1111111111", Bought);
        Assert.False(Shown("UnlockCarsBtn") || CarSelectionHandler._instance.unlockAllCarsBtn.activeSelf);

        // Prefs are reset to the defaults and the scene reloaded, to show that the all offer does
        // both unlocks in one purchase.
        PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 1);
        PlayerPrefs.SetString(GameEnums.vehicleBought, "1000000000");
        Reload();
        Do("tap StoreBtn", "wait 0.02", "tap UnlockAllBtn");
        Assert.Equal(10, Levels);
        Assert.Equal("1111111111", Bought);
        Assert.False(Shown("UnlockLevelsBtn") || Shown("UnlockCarsBtn") || Shown("UnlockAllBtn"));
        Assert.False(LevelSelectionHandler.mee.UnlockAllLevelsBtn.activeSelf || CarSelectionHandler._instance.unlockAllCarsBtn.activeSelf);
    }
}
