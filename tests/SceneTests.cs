/*
 * Follows whole scene changes: the garage start, the path from the garage through mode select, the
 * city map and Home into PlayOne and back, the loading screen, Retry, challenging mode and
 * PlayOne's start. The scene command prints the active scene's name. PlayerPrefs keys such as
 * ThisScene, FreeMode and SpawnPoint carry choices from one scene to the next.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void Garage_starts_with_menu_version_guest_and_gold()
    {
        Game.Start(0);
        Assert.True(Game.Active("HomeGarage") && Game.Active("GarageMiddlePanel") && Game.Active("ProfileTopPanel"));
        Assert.False(Game.Active("PlayPanel"));
        Assert.StartsWith("Version ", Game.Text("VersionText"));
        Assert.Equal("Guest", Game.Text("PlayerNameText"));
        Assert.Equal("200", Game.Text("GoldText"));
        // A new player starts with 200 gold, both shown and saved.
        Assert.Equal(200, PlayerPrefs.GetInt("MyMoney"));
        Assert.True(Game.Active("SpacialOfferButton"));
    }

    [Fact]
    public void Scene_flow_from_garage_through_map_mode_city_home_and_play_back_to_garage()
    {
        Game.Start(0);
        Game.Do("click UIAnimation GarageToCityMap");
        // The free-coin prompt comes before mode select, and closing it reveals the selector.
        Assert.True(Game.Active("FreeCoinPrompt"));
        Game.Do("click PlayManager FreeCoinPromptActive false");
        Assert.True(Game.Active("ModeSelectPanel"));
        Game.Do("click UIAnimation ModeSelectNum 1");
        Assert.False(Game.Active("ModeSelectPanel"));
        Assert.True(Game.Active("CityMapPanel"));
        // City 1 is the one that PlayOne later names Hillcrest.
        Game.Do("click PlayManager CitySelected 1", "click PlayManager SceneThree");
        Assert.Equal("Home", Game.Do("scene").Trim());
        Assert.True(Game.Active("TruckPanel"));
        Game.Do("click PlayManager SceneTwo");
        Assert.Equal("PlayOne", Game.Do("scene").Trim());
        Assert.Equal("Selected City Hillcrest", Game.Text("CityNameText"));
        var output = Game.Do("click PlayManager HomeCall", "scene");
        Assert.Equal("garage", output.Trim());
        Assert.Equal(0, PlayerPrefs.GetInt("ThisScene"));
    }

    [Fact]
    public void Loading_screen_adds_a_dot_a_second_and_Retry_reloads_the_city()
    {
        Game.Start(0);
        Game.Do("click PlayManager PanelSettings 26");
        // LoadingImage is a private coroutine, so it is fetched by reflection and started on the
        // PlayManager instance.
        var loading = (IEnumerator)typeof(PlayManager).GetMethod("LoadingImage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(PlayManager.instance, null);
        PlayManager.instance.StartCoroutine(loading);
        string[] dots = { "LoadingDot0", "LoadingDot1", "LoadingDot2" };
        for (int shown = 0; shown < 4; shown++)
        {
            // The checks fall at 1.5, 2.5, 3.5 and 4.5 s, midway between whole seconds; at 3.5 s,
            // shown is 2, so dots 0 and 1 must be on and dot 2 off.
            Game.Do(shown == 0 ? "wait 1.5" : "wait 1");
            for (int i = 0; i < 3; i++) Assert.Equal(i < shown, Game.Active(dots[i]));
        }
        Game.Start(1);
        var before = PlayManager.instance;
        Game.Do("click PlayManager Retry");
        // Retry reloads the scene, so a new PlayManager instance replaces the old one.
        Assert.NotSame(before, PlayManager.instance);
        Assert.Equal("PlayOne", Game.Do("scene").Trim());
    }

    [Fact]
    public void Challenging_mode_rewards_a_random_city_then_plays_with_trailer_1_and_no_free_mode_objects()
    {
        Game.Start(0);
        // Mode 2 goes straight to Home and saves FreeMode 2 and a random spawn point from 0 to 2.
        Game.Do("click UIAnimation ModeSelectNum 2");
        Assert.Equal("Home", Game.Do("scene").Trim());
        Assert.Equal(2, PlayerPrefs.GetInt("FreeMode"));
        Assert.InRange(PlayerPrefs.GetInt("SpawnPoint"), 0, 2);
        Game.Do("click PlayManager SceneTwo");
        Assert.False(Game.Active("FreeModeObject0"));
        Assert.True(Game.Active("Truck3Trailer") && Game.Active("Truck3Loader1"));
        Assert.False(Game.Active("Truck3Loader0"));
    }

    [Fact]
    public void PlayOne_starts_the_truck_at_the_city_spawn_with_its_jobs_and_pick_points()
    {
        Game.Start(0);
        Game.Do("click PlayManager CitySelected 2", "click PlayManager SceneTwo");
        // City 2 puts the truck at SpawnPoint2.
        Assert.Equal(Game.Get("SpawnPoint2", "position"), Game.Get("Truck3", "position"));
        Assert.Equal("Selected City Lakeside", Game.Text("CityNameText"));
        Assert.Equal("FastFreight", Game.Text("CourierCompany0"));
        Assert.Equal("$2000", Game.Text("CostText1"));
        Assert.Equal("Time = 16 min", Game.Text("CourierTime3"));
        Assert.True(Game.Active("PickPoint0") && Game.Active("PickPoint2"));
        Assert.Equal("True", Game.Get("PickPoint1Icon", "shown"));
        // The minimap follows the truck.
        Assert.Equal("Truck3", Game.Get("bl_MiniMap", "m_Target"));
    }
}
