/*
 * Checks the single rules the journeys rely on, mostly by seeding PlayerPrefs or component values
 * and loading one scene directly. Some tests set RemoveAds first, which keeps interstitials off
 * the game-over screen.
 */
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void BuyAllUnlocksEveryCarAndEveryLevelAtStart()
    {
        // With Buy_All already set, STORE unlocks all 13 cars from C0 to C12 while CarsUnlocked
        // reads 12, and Store opens Level 4.
        PlayerPrefs.SetInt("Buy_All", 1);
        Do("load STORE", "wait 0.1");
        Assert.Equal(12, PlayerPrefs.GetInt("CarsUnlocked"));
        Assert.All(Enumerable.Range(0, 13), i => Assert.False(Find("C" + i).transform.GetChild(0).gameObject.activeSelf));
        Do("load Store", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Level 4"));
        Assert.False(Get<LevelLockScript>("Level 4").lockImage.gameObject.activeSelf);
    }

    [Fact]
    public void TheBuyAllPurchaseUnlocksTheCarsAndHidesItsButtonForGood()
    {
        Boot();
        // The paid BuyAll purchase marks every car as owned and removes its button, which is still
        // gone after STORE is reloaded.
        OpenIAB.TestSetPaid(true);
        Do("click Menu StoreBtn", "click Cars BuyAll", "wait 0.1");
        Assert.All(Enumerable.Range(0, 13), i => Assert.Equal(1, PlayerPrefs.GetInt("C" + i)));
        Assert.False(Find("C12").transform.GetChild(0).gameObject.activeSelf);
        Assert.Null(Find("BuyAll"));
        Do("load STORE", "wait 0.1");
        Assert.Null(Find("BuyAll"));
    }

    [Fact]
    public void OutsideTheMenuAnAchievementWaitsForSignInToBeReported()
    {
        // Outside the menu, 100 coins set Ach_1 to 1 and show its popup but report nothing; three
        // seconds later the confetti is gone.
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.SetInt("totalCoin", 100);
        Do("load GameOver", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Ach_1"));
        Assert.NotNull(Find("Popup1"));
        Assert.Empty(Social.reported);
        Do("wait 3");
        Assert.Null(Find("Confetti"));
    }

    [Fact]
    public void AnAchievementCountedInTheMenuWhileSignedOutIsReportedOnceSignedIn()
    {
        // While sign-in fails, the menu counts the achievement but can't report it; once sign-in
        // works, the trip through the menu to GameOver reports it once and sets Ach_1 to 2.
        Social.TestSetSignInFails(true);
        Boot();
        PlayerPrefs.SetInt("totalCoin", 100);
        Do("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Acheivement_Counter_Total"));
        Assert.Empty(Social.reported);
        Social.TestSetSignInFails(false);
        Do("load MainMenu", "load GameOver", "wait 0.1");
        Assert.Equal(new[] { LanlaRel.achievement_champion }, Social.reported);
        Assert.Equal(2, PlayerPrefs.GetInt("Ach_1"));
    }

    [Fact]
    public void TheDashboardClearsTheNewAchievementsOnceSignedIn()
    {
        // Opening the dashboard resets the new-achievement counter to 0 and removes the Counter
        // and New badges.
        Boot();
        PlayerPrefs.SetInt("totalCoin", 100);
        Do("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Acheivement_Counter_New"));
        Assert.NotNull(Find("Counter"));
        Do("click Menu GetToDashBoard");
        Assert.Contains("[device] shows the achievements", Output);
        Assert.Equal(0, PlayerPrefs.GetInt("Acheivement_Counter_New"));
        Assert.Null(Find("Counter"));
        Assert.Null(Find("New"));
    }

    [Fact]
    public void TheBackColliderReplacesAPassedHurdle20FurtherOn()
    {
        Do("load \"Level 1\"", "wait 0.1");
        var first = GameObject.FindGameObjectWithTag("hurdle");
        // Level 1 destroys a passed hurdle and adds one at 80, 20 beyond the last. The check uses
        // == so that UnityEngine.Object's equality counts the destroyed object as null.
        Touch(Find("BackCollider"), first);
        Assert.True(first == null);
        Assert.Equal(new float[] { 40, 60, 80 }, GameObject.FindGameObjectsWithTag("hurdle").Select(h => h.transform.position.x));
    }

    [Fact]
    public void ARefuelBeforeTheCarStopsGoesBackToDraining()
    {
        Do("load \"Level 1\"", "wait 0.1");
        var fuel = Get<FuelSystemScript>("Fuel");
        // 0.02 units run out within the half second and drop the speed limit below 5. A refuel
        // before the run ends restores 5 and restarts the drain, so one second later the tank
        // holds about 99.5.
        fuel.fuel = 0.02f;
        Do("wait 0.5");
        Assert.True(Get<SimpleControlVehicle>("Car").maxSpeed < 5);
        Touch(Find("Car"), GameObject.FindGameObjectWithTag("fuel"));
        Do("wait 1");
        Assert.InRange(fuel.fuel, 99f, 99.9f);
        Assert.Equal(5, Get<SimpleControlVehicle>("Car").maxSpeed);
        Assert.Equal("Level 1", Scene);
    }

    [Fact]
    public void AWorseLongRunKeepsTheBestsAndShowsHours()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        // The run lasts 3735 - 10 = 3725 seconds, shown as 1 hour, 2 minutes and 5 seconds; its
        // distance of 100 doesn't beat the best of 500, and the best of 7 coins also stays.
        var prefs = new PlayerPreferences();
        prefs.SetBestCoins(7);
        prefs.SetBestDistance(500);
        prefs.SetLastDistance(100);
        prefs.SetStartTime(10);
        prefs.SetEndTime(3735);
        prefs.SetGameOver();
        Do("load GameOver", "wait 0.1");
        Assert.Equal("New Time : 01 : 02 : 05", Get<Text>("LastTime").text);
        Assert.Equal("Best Coins : 7", Get<Text>("BestCoins").text);
        Assert.Equal("Best Distance : 500.00", Get<Text>("BestDistance").text);
        Assert.Equal("Total Distance : 100.00", Get<Text>("TotalDistance").text);
    }

    [Fact]
    public void PlayAgainReplaysTheLevelPlayedAndBackGoesToTheMenu()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        // PlayAgain reloads the level just played with the coin count back at 0; after the next
        // crash, Escape on the game-over screen goes to the main menu.
        Do("load \"Level 1\"", "touch Car Coin", "touch Car BottomCollider", "wait 0.1", "click Results PlayAgain", "wait 0.1");
        Assert.Equal("Level 1", Scene);
        Assert.Equal("0", Get<Text>("CoinText").text);
        Do("touch Car BottomCollider", "wait 0.1", "key Escape");
        Assert.Equal("MainMenu", Scene);
    }
}
