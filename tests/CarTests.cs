/*
 * Checks the car page of the level-selection scene by sending taps and waits to the game host,
 * then reading shown objects, texts and saved prefs through GameTest. Every test starts from
 * ToCars, which saves the coin count before Play is tapped, so the page loads with that amount.
 * Bought is a ten-character string with one digit per car: a 1 at position n-1 marks car n as
 * owned, and car 1 is owned from the start. Paint unlocks follow the same pattern, with one
 * five-character string per car.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : GameTest
{
    /// <summary>
    /// Lists which of Car1 to Car10 are found in the scene, in order; the page should show exactly
    /// one car at a time.
    /// </summary>
    static string[] ShownCars() => Enumerable.Range(1, 10).Select(n => "Car" + n).Where(Shown).ToArray();

    [Fact]
    public void NextAndPrevShowOneCarWithItsPaintsPriceAndBuyOrSelect()
    {
        // Car 1 is owned, so it shows Select and no Buy or Prev. Car 2 is not owned, so its page
        // shows Buy with a price of 500.
        ToCars();
        Do("tap NextBtn");
        Assert.Equal(new[] { "Car2" }, ShownCars());
        Assert.True(Shown("Car2Paints"));
        Assert.False(Shown("Car1Paints"));
        Assert.Equal("500", TextOf("CarPriceText"));
        Assert.True(Shown("BuyBtn") && Shown("PrevBtn"));
        Assert.False(Shown("SelectBtn"));
        Do("tap PrevBtn");
        Assert.Equal(new[] { "Car1" }, ShownCars());
        Assert.True(Shown("SelectBtn"));
        Assert.False(Shown("BuyBtn") || Shown("PrevBtn"));
        // Nine Next taps from car 1 reach car 10, the last car, priced 4500; there the Next button
        // is hidden.
        for (int i = 0; i < 9; i++) Do("tap NextBtn");
        Assert.Equal(new[] { "Car10" }, ShownCars());
        Assert.Equal("4500", TextOf("CarPriceText"));
        Assert.False(Shown("NextBtn"));
    }

    [Fact]
    public void BuyTakesThePriceWhileCoinsCoverItAndElseAsksForAPurchase()
    {
        // 1500 coins cover car 2 at 500 and then car 3 at 1000 (1500 - 500 = 1000, then 1000 -
        // 1000 = 0). With 0 left, car 4 is not bought, and the request goes to AdManager, which
        // answers unpaid by default.
        ToCars(coins: 1500);
        Do("tap NextBtn", "tap BuyBtn");
        Assert.Equal("1100000000", Bought);
        Assert.Equal(1000, Coins);
        Assert.Equal("1000", TextOf("CoinsText"));
        Assert.True(Shown("SelectBtn"));
        Assert.False(Shown("BuyBtn"));
        Do("tap NextBtn", "tap BuyBtn");
        Assert.Equal("1110000000", Bought);
        Assert.Equal(0, Coins);
        Do("tap NextBtn", "tap BuyBtn");
        Assert.Equal("1110000000", Bought);
        Assert.Equal(0, Coins);
        Assert.True(Shown("BuyBtn"));
        Assert.Contains("BuyItem 1 answered unpaid", log.ToString());
    }

    [Fact]
    public void SharingOwnsCar2AfterTwoSecondsAndKeepsEveryOtherCar()
    {
        // Car 3 is bought first so the test can show that sharing for car 2 keeps it. Bought
        // changes from 1010000000 to 1110000000 only after two seconds: 1.9 s is not enough, 2.1 s
        // is.
        ToCars(coins: 3000);
        Do("tap NextBtn", "tap NextBtn", "tap BuyBtn", "tap PrevBtn", "tap ShareToUnlockCarBtn", "wait 1.9");
        Assert.Equal("1010000000", Bought);
        Do("wait 0.2");
        Assert.Equal("1110000000", Bought);
        Assert.False(Shown("ShareToUnlockCarBtn") || Shown("BuyBtn"));
        Assert.True(Shown("SelectBtn"));
        // Buying car 4 afterwards gives 1111000000, so the share unlock did not overwrite the
        // other cars' digits.
        Do("tap NextBtn", "tap NextBtn", "tap BuyBtn");
        Assert.Equal("1111000000", Bought);
        // The share button stays hidden after a reload, so the share unlock is read back from
        // prefs.
        Reload();
        Do("tap NextBtn");
        Assert.False(Shown("ShareToUnlockCarBtn"));
    }

    [Fact]
    public void AWatchedVideoUnlocksThePaintOfTheShownCar()
    {
        ToCars();
        // A watched video after tapping Car1Lock2 sets digit 2 of unlockTextures1, turning the
        // default 10000 into 11000.
        Do("tap Car1Lock2");
        Assert.True(Shown("WatchVideoToUnlockTexturePopup"));
        Do("tap YesBtn");
        Assert.Equal("11000", PlayerPrefs.GetString(GameEnums.unlockTextures1));
        Assert.False(Shown("Car1Lock2") || Shown("WatchVideoToUnlockTexturePopup"));
        Do("tap NextBtn", "tap Car2Lock5", "tap YesBtn");
        Assert.Equal("10001", PlayerPrefs.GetString(GameEnums.unlockTextures2));
        // Car 1's string is unchanged after car 2's unlock, so each car keeps its own paint
        // string.
        Assert.Equal("11000", PlayerPrefs.GetString(GameEnums.unlockTextures1));

        // With VideoSkipped set, the popup stays up and no digit changes; No only closes the
        // popup.
        AdManager.instance.VideoSkipped = true;
        Do("tap Car2Lock3", "tap YesBtn");
        Assert.Equal("10001", PlayerPrefs.GetString(GameEnums.unlockTextures2));
        Assert.True(Shown("Car2Lock3") && Shown("WatchVideoToUnlockTexturePopup"));
        Do("tap NoBtn");
        Assert.False(Shown("WatchVideoToUnlockTexturePopup"));

        // After a reload, lock 2 of car 1 stays hidden and lock 3 still shows.
        Reload();
        Assert.False(Shown("Car1Lock2"));
        Assert.True(Shown("Car1Lock3"));
    }

    [Fact]
    public void AnUnlockedPaintGoesOnTheShownCarAndOnTheCarOfTheNextLevel()
    {
        // 10100 marks paints 1 and 3 of car 1 as unlocked before the page opens.
        PlayerPrefs.SetString(GameEnums.unlockTextures1, "10100");
        ToCars();
        Do("tap Car1Paint3");
        Assert.Equal("Car1Paint3", MaterialOf("CarMesh").mainTexture.name);
        // Paint 2 is still locked, so tapping it opens the video popup and the mesh keeps Paint3.
        Do("tap Car1Paint2");
        Assert.True(Shown("WatchVideoToUnlockTexturePopup"));
        Assert.Equal("Car1Paint3", MaterialOf("CarMesh").mainTexture.name);
        Do("tap NoBtn");
        // The paint chosen on the car page is carried over to the car body in level 1.
        ToLevel(1);
        Assert.Equal("Car1Paint3", MaterialOf("Car1Body").mainTexture.name);
    }

    [Fact]
    public void CarPageButtonsOpenTheLevelPageTheStoreAndTheMenu()
    {
        ToCars();
        Do("tap SelectBtn");
        Assert.True(Shown("LevelSelectionPage"));
        Assert.False(Shown("CarSelectionPage"));
        Do("tap BackBtn", "tap StoreBtn");
        Assert.True(Shown("StorePage"));
        Assert.False(Shown("CarSelectionPage"));
        Do("tap BackBtn");
        Assert.True(Shown("CarSelectionPage"));
        Assert.False(Shown("StorePage"));
        // Unlock-all goes to a purchase that is answered unpaid by default, so the popup stays up
        // and Bought is unchanged.
        Do("tap UnlockAllCarsBtn", "tap UnlockCars_YesBtn");
        Assert.Contains("BuyItem 1 answered unpaid", log.ToString());
        Assert.True(Shown("UnlockAllCarsPopup"));
        Assert.Equal("1000000000", Bought);
        Do("tap UnlockCars_NoBtn");
        Assert.False(Shown("UnlockAllCarsPopup"));
        // Back from the car page loads MenuScene after a short wait.
        Do("tap BackBtn", "wait 0.02");
        Assert.Equal("MenuScene", Scene);
    }

    [Fact]
    public void ComingBackAfterALevelStartsFromCar1()
    {
        // 500 coins buy exactly car 2, and level 1 then spawns car 2's body.
        ToCars(coins: 500);
        Do("tap NextBtn", "tap BuyBtn");
        ToLevel(1);
        Assert.True(Shown("Car2Body"));
        // After a finished level, carIndex is 0 again, so the car page opens on car 1; owned car 2
        // is still one Next tap away.
        Do("finish", "tap NextBtn", "wait 0.04");
        Assert.Equal(0, CarSelectionHandler.carIndex);
        Assert.True(Shown("SelectBtn"));
        Do("tap NextBtn");
        Assert.Equal(new[] { "Car2" }, ShownCars());
    }
}
