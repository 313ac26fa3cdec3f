/*
 * Covers truck audio, the complete page's counters, the signed-out player, purchase screens, save
 * reset and respawn. Scene changes go through PlayManager calls such as HomeCall, SceneTwo and
 * SceneThree. Values saved in PlayerPrefs before such a call are seen by the scene that loads.
 */
using UnityEngine;
using Xunit;

public class OtherTests
{
    [Fact]
    public void Truck_sounds_follow_the_sliders_and_PlayMusic_toggles()
    {
        Game.Start(0);
        Game.Do("set EffectSlider value 0.25", "set MusicSlider value 0.5");
        // The effect slider sets the horn volume and the music slider sets the music volume, each
        // copied as given.
        Assert.Equal("0.25", Game.Get("Truck3Horn", "volume"));
        Assert.Equal("0.5", Game.Get("Truck3Music", "volume"));
        // Each PlayMusic call flips playOnAwake.
        Game.Do("click Truck3 PlayMusic");
        Assert.Equal("True", Game.Get("Truck3Music", "playOnAwake"));
        Game.Do("click Truck3 PlayMusic");
        Assert.Equal("False", Game.Get("Truck3Music", "playOnAwake"));
    }

    [Fact]
    public void Complete_page_counters_count_up_and_jump()
    {
        Game.AcceptJob(0);
        Game.Do("click PlayManager MissionUiTrigger", "set TotalRevenueBonus _earnedRewards 1000", "set TotalRevenueBonus _startCounter true");
        // One frame after starting, the counter aimed at 1000 reads $300; 0.2 s later it has
        // reached its target and cleared its own start flag.
        Assert.Equal("$300", Game.Text("TotalRevenueBonus"));
        Game.Do("wait 0.2");
        Assert.Equal("$1000", Game.Text("TotalRevenueBonus"));
        Assert.Equal("False", Game.Get("TotalRevenueBonus", "_startCounter"));
        Game.Do("set TotalTImeBonus _earnedRewards 250", "set TotalTImeBonus _startCounter true",
            "set TrafficViolationCharges _earnedRewards 600", "set TrafficViolationCharges _startCounter true");
        // The smaller targets, 250 and 600, show their full value after that single frame: the
        // jump in the test name.
        Assert.Equal("$250", Game.Text("TotalTImeBonus"));
        Assert.Equal("$600", Game.Text("TrafficViolationCharges"));
    }

    [Fact]
    public void Signed_out_player_is_a_guest_with_the_guest_image()
    {
        Game.Start(0);
        Assert.Same(PlayManager.instance.PlayerGuestImage, PlayManager.instance.PlayerImage.sprite);
        // While signed out, this call shows a guest name with a number.
        Game.Do("click PlayManager GoogleIniti");
        Assert.Equal("Guest_3", Game.Text("PlayerNameText"));
        Game.Do("set PlayManager Gold 10000", "click PlayManager PlayerUpdate");
        // When signed out, PlayerUpdate writes neither cash key, even with 10000 gold.
        Assert.False(PlayerPrefs.HasKey("cash1") || PlayerPrefs.HasKey("cash2"));
        Game.Do("click PlayManager showMyAchievement");
        Assert.Equal("Walcome Guest", Game.Text("PlayerNameText"));
    }

    [Fact] // signed out, a saved name is kept
    public void Signed_out_player_keeps_a_saved_name()
    {
        Game.Start(0);
        PlayerPrefs.SetString("name", "Ann");
        // HomeCall reloads the garage, which reads the saved name.
        Game.Do("click PlayManager HomeCall");
        Assert.Equal("Ann", Game.Text("PlayerNameText"));
        Game.Do("click PlayManager GoogleIniti");
        Assert.Equal("Ann", PlayerPrefs.GetString("name"));
    }

    [Fact] // each scene checks its own purchase flag (set here by the test alone)
    public void Purchase_screens_show_until_bought()
    {
        Game.Start(0);
        Assert.True(Game.Active("SpacialOfferButton"));
        PlayerPrefs.SetInt("AdRemove", 1);
        PlayerPrefs.SetInt("UnlockAllTruck", 1);
        // The flags are set after Start has cleared PlayerPrefs, and HomeCall reloads the garage
        // so that it reads them.
        Game.Do("click PlayManager HomeCall");
        Assert.False(Game.Active("SpacialOfferButton"));
        Game.Do("click PlayManager SceneThree");
        Assert.False(Game.Active("unclockTrucksButton"));
        Game.Do("click PlayManager SceneTwo");
        // unlockAllJobs was never set, so it reads 0 and the jobs unlock button stays.
        Assert.True(Game.Active("unclockJobsButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("unlockAllJobs"));
        Game.Do("click PlayManager spacialOfferCall", "click PlayManager SuccessPromtCall", "click PlayManager NoAdNotificationActive true",
            "click PlayManager FreeCoinPromptActive true");
        Assert.True(Game.Active("SpacialOfferPanel") && Game.Active("IAPSuccesPrompt") && Game.Active("NoAdNotification") && Game.Active("FreeCoinPrompt"));
        // The second calls toggle the offer and the success prompt off; closing the free-coin
        // prompt leaves mode select open, as in the garage flow.
        Game.Do("click PlayManager spacialOfferCall", "click PlayManager SuccessPromtCall", "click PlayManager FreeCoinPromptActive false");
        Assert.False(Game.Active("SpacialOfferPanel") || Game.Active("IAPSuccesPrompt") || Game.Active("FreeCoinPrompt"));
        Assert.True(Game.Active("ModeSelectPanel"));
    }

    [Fact]
    public void ResetSaveData_MoreGames_and_SceneOne()
    {
        Game.Start(0);
        Assert.Contains("Data Reset Done", Game.Do("click PlayManager ResetSaveData"));
        // The garage saves 200 gold as MyMoney on start, and the reset removes that key.
        Assert.False(PlayerPrefs.HasKey("MyMoney"));
        Assert.Contains("OpenURL: https://example.com/games", Game.Do("click PlayManager MoreGames https://example.com/games"));
        Game.Do("click PlayManager SceneOne");
        Assert.Equal("SolidColor", Game.Get("MainCamera", "clearFlags"));
    }

    [Fact]
    public void Respawn_pick_points_city_and_tutorial()
    {
        Game.Start(1);
        // Moving the truck away first ensures that the match with SpawnPoint1 comes from
        // RetryTransform.
        PlayManager.instance.playerIns.transform.position = new Vector3(5, 0, 0);
        Game.Do("click PlayManager CitySelected 1", "click PlayManager RetryTransform");
        Assert.Equal(Game.Get("SpawnPoint1", "position"), Game.Get("Truck3", "position"));
        // The truck is frozen right after the move and released within 1 s.
        Assert.Equal("True", Game.Get("Truck3", "isKinematic"));
        Game.Do("wait 1");
        Assert.Equal("False", Game.Get("Truck3", "isKinematic"));
        // With the arguments 1 and 0, only pick point 1 keeps its icon, and points 0 and 2 are
        // hidden.
        Game.Do("click PlayManager PickPointActive 1 0");
        Assert.False(Game.Active("PickPoint0") || Game.Active("PickPoint2"));
        Assert.Equal("False", Game.Get("PickPoint0Icon", "shown"));
        Assert.Equal("True", Game.Get("PickPoint1Icon", "shown"));
        Game.Do("click PlayManager PickPointsActive");
        Assert.True(Game.Active("PickPoint0") && Game.Active("PickPoint2"));
        Game.Do("click PlayManager TutorialSetting 1");
        Assert.False(Game.Active("TutorialPanel") || Game.Active("StartTut"));
    }
}
