/*
 * Drives whole player journeys through the host's load, wait, click, key and touch commands, then
 * reads the results back from scene names, PlayerPrefs, component fields and captured console
 * output. Each test starts from GameTest's fresh install, so coin totals and other values are
 * seeded right before the step that needs them. Tests about a single scene load it directly
 * instead of booting through the splash.
 */
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, as a player drives it from the start.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void SplashPlaysTheMovieThenOpensTheMenuWithOneMusic()
    {
        // At 4.9 seconds the splash is still showing; the extra 0.3 seconds reaches the 5.2
        // seconds that Boot waits, by which time the movie has played and the menu is active.
        Do("load Splash", "wait 4.9");
        Assert.Equal("Splash", Scene);
        Do("wait 0.3");
        Assert.Contains("[device] plays the movie Splash.mp4", Output);
        Assert.Equal("MainMenu", Scene);
        // A second music object is created on purpose, and only one object tagged MainMusic may
        // remain after the next click.
        UnityEngine.Object.Instantiate(Find("Music"));
        Do("click Menu StoreBtn");
        Assert.Single(GameObject.FindGameObjectsWithTag("MainMusic"));
    }

    [Fact]
    public void BackTogglesRateUsUntilRatedThenQuitButNotUnderADialogue()
    {
        Boot();
        var menu = Get<MainMenuScript>("Menu");
        // Before any rating, Escape toggles the rate-us panel; RateUsYes records the rating, after
        // which Escape toggles the quit panel instead.
        Do("key Escape");
        Assert.True(menu.RateUsPanel.activeSelf);
        Do("key Escape", "click Menu RateUsYes");
        Assert.Contains("[device] opens market://details?id=com.example.cargame", Output);
        Do("key Escape");
        Assert.False(menu.RateUsPanel.activeSelf);
        Assert.True(menu.QuitPanel.activeSelf);
        Do("key Escape");
        Assert.False(menu.QuitPanel.activeSelf);

        // An active achievement popup must block Escape; it is switched off again so it doesn't
        // affect the checks that follow.
        var popup = Get<Achievement_Prefs>("Achievements").achievementsArray[0];
        popup.SetActive(true);
        Do("key Escape");
        Assert.False(menu.QuitPanel.activeSelf);
        popup.SetActive(false);

        // The one-second waits let the store panel finish moving; Escape is ignored while the
        // panel is open and works again once it is closed.
        Do("click Menu OpenStore", "wait 1", "key Escape");
        Assert.False(menu.QuitPanel.activeSelf);
        Do("click Menu CloseStore", "wait 1", "key Escape");
        Assert.True(menu.QuitPanel.activeSelf);

        // Opening stats stores the scene to return to under the Level key, and its MainMenu button
        // leads back to a working menu.
        Do("click Menu StatsBtn");
        Assert.Equal("STATS", Scene);
        Assert.Equal("MainMenu", PlayerPrefs.GetString("Level"));
        Do("click Results MainMenu", "click Menu StoreBtn");
        Assert.Equal("STORE", Scene);
    }

    [Fact]
    public void CoinsUnlockAchievementsCountedInTheMenuAndShownAtOnceElsewhere()
    {
        Boot();
        // 700 coins meet the first three coin thresholds but not the fourth; in the menu each
        // unlocked achievement is reported at once, which takes its Ach_ value to 2, so both
        // counters read 3.
        PlayerPrefs.SetInt("totalCoin", 700);
        Do("wait 0.1");
        Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { "Ach_1", "Ach_2", "Ach_3", "Ach_4" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(3, PlayerPrefs.GetInt("Acheivement_Counter_Total"));
        Assert.Equal("3", Get<Text>("CounterText").text);
        Assert.Equal(new[] { LanlaRel.achievement_champion, LanlaRel.achievement_great_challenger, LanlaRel.achievement_great_racer }, Social.reported);

        // On the game-over screen, raising the coins to 1000 shows Popup4 and reports the fourth
        // achievement, making it the last one reported.
        Do("load GameOver");
        PlayerPrefs.SetInt("totalCoin", 1000);
        Do("wait 0.1");
        Assert.NotNull(Find("Popup4"));
        Assert.Equal(2, PlayerPrefs.GetInt("Ach_4"));
        Assert.Equal(LanlaRel.achievement_shining_champion, Social.reported.Last());
    }

    [Fact]
    public void APhotoFromTheGalleryIsSavedAndShownAgainInTheNextMenu()
    {
        var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0 };
        string picture = Path.Combine(Path.GetTempPath(), "gallery-test.png");
        File.WriteAllBytes(picture, png);
        // The picture's path is passed in this environment variable, and the finally block clears
        // it so later tests don't see it.
        Environment.SetEnvironmentVariable("GALLERY_PICTURE", picture);
        try
        {
            Boot();
            Do("click Profile openGallery");
            // The picked picture becomes the profile sprite, and the menu photo shares that same
            // sprite; its bytes are copied unchanged to ProfilePicture.png.
            Assert.Equal(3, Get<Image>("ProfilePhoto").sprite.texture.width);
            Assert.Same(Get<Image>("ProfilePhoto").sprite, Get<Image>("ProfileMenuPhoto").sprite);
            Assert.Equal(png, File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "ProfilePicture.png")));

            // A round trip through stats rebuilds the menu, and the photo is still there with the
            // picture's height of 2.
            Do("click Menu StatsBtn", "click Results MainMenu", "wait 0.1");
            Assert.Equal(2, Get<Image>("ProfileMenuPhoto").sprite.texture.height);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GALLERY_PICTURE", null);
        }
    }

    [Fact]
    public void TheGarageSellsAffordableCarsAndSelectsOwnedOnes()
    {
        Boot();
        // Buying the second car from 250 coins leaves 50, so it costs 200; the car is then marked
        // owned, its lock child is hidden and the CAN_BUY dialogue closes.
        PlayerPrefs.SetInt("totalCoin", 250);
        Do("click Menu StoreBtn", "click C2 SelcetCarBttn");
        Assert.NotNull(Find("CAN_BUY"));
        Do("click Cars CanBuyYes 2");
        Assert.Equal(50, PlayerPrefs.GetInt("totalCoin"));
        Assert.Equal(1, PlayerPrefs.GetInt("C2"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarsUnlocked"));
        Assert.False(Find("C2").transform.GetChild(0).gameObject.activeSelf);
        Assert.Null(Find("CAN_BUY"));

        // The third car costs more than the 50 coins left, so CAN_NOT_BUY opens. After the page
        // change the fuel readout shows 53 of 100, as text and as a fill of 53 / 100 = 0.53.
        Do("click C3 SelcetCarBttn");
        Assert.NotNull(Find("CAN_NOT_BUY"));
        Do("click Cars CanNotBuyNo", "click ScrollView NextScreen", "wait 1.1");
        Assert.Equal("53 / 100", Get<Text>("FuelText").text);
        Assert.Equal(0.53f, Get<Image>("FuelBar").fillAmount, 3);

        // Selecting a car that is already owned stores its number in selectedChar and leaves the
        // garage for the Store scene.
        Do("click C2 SelcetCarBttn");
        Assert.Equal(2, PlayerPrefs.GetInt("selectedChar"));
        Assert.Equal("Store", Scene);
    }

    [Fact]
    public void ALevelUnlocksForItsPriceAndTooFewCoinsOpenTheDialogue()
    {
        // Level 2 takes 500 of the 600 coins and hides its lock; Level 3 costs more than the 100
        // coins left, so it opens CantUnlock and spends nothing.
        PlayerPrefs.SetInt("totalCoin", 600);
        Do("load Store", "click \"Level 2\" UnlockLevel");
        Assert.Equal(100, PlayerPrefs.GetInt("totalCoin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level 2"));
        Assert.False(Get<LevelLockScript>("Level 2").lockImage.gameObject.activeSelf);

        Do("click \"Level 3\" UnlockLevel");
        Assert.NotNull(Find("CantUnlock"));
        Assert.Equal(100, PlayerPrefs.GetInt("totalCoin"));
    }

    [Fact]
    public void ARunCountsCoinsSpawnsHurdles20ApartAndEndsOnACrash()
    {
        Boot();
        Do("load \"Level 1\"", "wait 1");
        var hurdles = GameObject.FindGameObjectsWithTag("hurdle");
        // After one second, three hurdles stand 20 apart.
        Assert.Equal(new float[] { 20, 40, 60 }, hurdles.Select(h => h.transform.position.x));
        GameObject car = Find("Car"), coin = Find("Coin");
        // Two touches of the same coin in one frame must count as a single coin.
        Host.Frame(input: () => { Commands.Touch(car, coin); Commands.Touch(car, coin); });
        Assert.Equal("1", Get<Text>("CoinText").text);
        Do("wait 1");
        Touch(Find("Car"), hurdles[0]);
        Assert.Equal("GameOver", Scene);
        // The run ends on the first hurdle after about two seconds, and the stored distance is
        // about 10, with half a unit of slack for frame timing.
        Assert.InRange(PlayerPrefs.GetFloat("lastDistance"), 9.5f, 10.5f);
    }

    [Fact]
    public void FuelDrainsRefuelsAtAPickupAndAnEmptyTankEndsTheRun()
    {
        Boot();
        Do("load \"Level 1\"", "wait 10");
        var fuel = Get<FuelSystemScript>("Fuel");
        // Ten seconds from a full tank of 100 leave about 95, a drain of roughly 0.5 per second.
        Assert.InRange(fuel.fuel, 94.9f, 95.1f);
        // Just above 40, so two seconds take the tank below 40; exactly one fuel pickup must then
        // exist, and touching it refills nearly to 100 and removes it.
        fuel.fuel = 40.02f;
        Do("wait 2");
        var pickup = Assert.Single(GameObject.FindGameObjectsWithTag("fuel"));
        Touch(Find("Car"), pickup);
        Assert.InRange(fuel.fuel, 99.9f, 100f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("fuel"));

        // Half a unit lasts about one second; two seconds after that the empty tank has cut the
        // car's speed limit to between 0.1 and 4, and four more seconds end the run.
        fuel.fuel = 0.5f;
        Do("wait 3");
        Assert.InRange(Get<SimpleControlVehicle>("Car").maxSpeed, 0.1f, 4f);
        Do("wait 4");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void TheBackColliderMovesTheOldestHurdleAheadAndShowsItsCoinsAgain()
    {
        Do("load \"Level 2\"", "wait 0.1");
        var pool = Find("Hurdles").transform;
        // Level 2 reuses its hurdles: child 0 is taken as the oldest, and newest is the largest x
        // of all of them.
        var oldest = pool.GetChild(0);
        float newest = Enumerable.Range(0, pool.childCount).Max(i => pool.GetChild(i).position.x);
        // The coin is hidden and disabled as if it had been collected, so the test can see the
        // move bring it back.
        var coin = oldest.GetChild(1).GetChild(0);
        coin.GetComponent<SpriteRenderer>().enabled = false;
        coin.GetComponent<Collider2D>().enabled = false;

        Touch(Find("BackCollider"), oldest.GetChild(0).GetChild(0).gameObject);
        // Touching the oldest hurdle puts it 15 to 20 ahead of the newest one.
        Assert.InRange(oldest.position.x - newest, 15f, 20f);
        Assert.True(coin.GetComponent<SpriteRenderer>().enabled);
        Assert.True(coin.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void ARunFoldsOnceIntoTheRecords()
    {
        Boot();
        PlayerPrefs.SetInt("totalCoin", 5);
        // Seeded with 5 coins, the run collects one coin, then crashes after two seconds; the
        // short wait lets the game-over screen record the run.
        Do("load \"Level 1\"", "touch Car Coin", "wait 2");
        Touch(Find("Car"), GameObject.FindGameObjectWithTag("hurdle"));
        Do("wait 0.1");
        // After one run, best and total time both equal end minus start, total distance equals
        // last distance, and coins total 5 + 1 = 6 with a best of 1.
        var prefs = new PlayerPreferences();
        float time = prefs.GetEndTime() - prefs.GetStartTime();
        Assert.Equal(time, prefs.GetBestTime());
        Assert.Equal(time, prefs.GetTotalTime());
        Assert.Equal(prefs.GetLastDistance(), prefs.GetTotalDistance());
        Assert.Equal(6, prefs.GetTotalCoins());
        Assert.Equal(1, prefs.GetBestCoins());
        Assert.Equal("Games Played : 1 Times", Get<Text>("GamePlayed").text);
        Assert.Equal("New Time : 00 : 00 : 02", Get<Text>("LastTime").text);
        Assert.Equal("Best Distance : " + prefs.GetBestDistance().ToString("F2"), Get<Text>("BestDistance").text);

        // Reloading GameOver must not record the same run again, so the totals stay unchanged.
        Do("load GameOver", "wait 0.1");
        Assert.Equal(6, prefs.GetTotalCoins());
        Assert.Equal(time, prefs.GetTotalTime());
        Assert.Equal("Total Coins : 6", Get<Text>("TotalCoins").text);
    }

    [Fact]
    public void TheStoreGrantsNothingUnpaidAndWhatThePlayerPaidFor()
    {
        Boot();
        // Unpaid, the coin pack grants nothing; once payment succeeds, 250 coins arrive, and
        // Premium sets both flags and disables its own button.
        Do("click Coins200 Clicked");
        Assert.Equal(0, PlayerPrefs.GetInt("totalCoin"));

        OpenIAB.TestSetPaid(true);
        Do("click Coins250 Clicked");
        Assert.Equal(250, PlayerPrefs.GetInt("totalCoin"));
        Do("click Premium Clicked");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("Buy_All"));
        Assert.False(Get<Button>("Premium").interactable);
    }

    [Fact]
    public void AnOwnedPremiumIsRestoredAtStart()
    {
        // A premium pack the store already reports as owned is restored during Boot, which also
        // hides the AdMob banner.
        OpenIAB.TestAddOwned(InAppBtn.SKU_PREMIUM_PACK);
        Boot();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("Buy_All"));
        Assert.Contains("[AdMob] banner hidden", Output);
    }

    [Fact]
    public void GameOverShowsAdMobThenChartboostAndTheMenuOnlyOnce()
    {
        // Boot shows one AdMob interstitial, and the first GameOver shows a second one and caches
        // a Chartboost one for GameLoopEnd. The next GameOver shows that Chartboost ad once, and
        // returning to the menu adds no AdMob ad.
        Boot();
        Assert.Equal(1, Count("[AdMob] interstitial shown"));
        Do("load GameOver");
        Assert.Equal(2, Count("[AdMob] interstitial shown"));
        Assert.True(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
        Do("load GameOver");
        Assert.Equal(1, Count("[Chartboost] interstitial shown at GameLoopEnd"));
        Do("load MainMenu");
        Assert.Equal(2, Count("[AdMob] interstitial shown"));

        // With RemoveAds set, GameOver shows no AdMob interstitial and caches no Chartboost one.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Do("load GameOver");
        Assert.Equal(2, Count("[AdMob] interstitial shown"));
        Assert.False(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
    }
}
