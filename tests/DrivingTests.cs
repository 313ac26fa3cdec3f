/*
 * Drives the player truck through the Game helper, which starts a scene or accepts a job, runs
 * host commands such as set, click and wait, and reads objects' text, state and fields by name.
 * Truck3 is the truck checked because Scenes makes playerTruck[3] the player instance. Job numbers
 * index a city's missions from Scenes.Mission, so the shown distances and times and the 60 and 80
 * speed limits follow from that data. PlayManager methods are reached by click, with an option
 * number for PanelSettings.
 */
using UnityEngine;
using Xunit;

public class DrivingTests
{
    [Fact] // distance in m under 250 units, in km from there
    public void Speed_distance_and_fuel_show_while_driving_a_job()
    {
        // Job 1 lies 2000 units out, shown as 2000 / 250 = 8 km; job 0 lies 200 units out, under
        // 250, so it shows 200 * 4 = 800 m.
        Game.AcceptJob(1);
        Game.Do("set Truck3 speed 42.4", "wait 1");
        // 42.4 km/h is shown as the whole number 42.
        Assert.Equal("42 Km/h", Game.Text("SpeedText"));
        Assert.Equal("8 km", Game.Text("DistaceText"));
        Assert.InRange(PlayManager.instance.FuelSlider.value, 0.9f, 1.2f);
        Game.AcceptJob(0);
        Assert.Equal("800 m", Game.Text("DistaceText"));
    }

    [Fact]
    public void Speeding_in_the_60_to_80_band_is_fined_100_once()
    {
        // 70 lies between InCityLimit 60 and OutCityLimit 80 from Scenes, so the 60 limit is
        // quoted and 100 is fined; money and the Gold field then both read 100.
        Game.AcceptJob(1);
        Game.Do("set Truck3 speed 70", "wait 1");
        Assert.True(Game.Active("FinePanel"));
        Assert.Equal("Regular speed limit = 60 KMPH\nTotal Fine = 100 $", Game.Text("SpeedFineText"));
        Assert.Equal(100, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal("100", Game.Get("PlayManager", "Gold"));
    }

    [Fact] // the bands, once per stretch, the limits themselves, no mission, too little gold
    public void Speed_fines_follow_the_bands()
    {
        Game.AcceptJob(1);
        // Speeds at the limits themselves, 80 here and 60 next, draw no fine.
        Game.Do("click PlayManager GetMoreGold 800", "set Truck3 speed 80");
        Assert.False(Game.Active("FinePanel"));
        Game.Do("set Truck3 speed 60");
        Assert.Equal("No Mission Active Now", Game.Text("SpeedFineText"));
        // 90 is over 80, so 500 is fined and the 80 limit quoted; dropping straight to 75 within
        // the same stretch adds no 100 fine.
        Game.Do("set Truck3 speed 90", "wait 1", "set Truck3 speed 75");
        Assert.Equal("Regular speed limit = 80 KMPH\nTotal Fine = 500 $", Game.Text("SpeedFineText"));
        Assert.Equal(500, PlayerPrefs.GetInt("MyMoney"));
        // Slowing to 30 starts a new stretch: 65 then costs 100 (500 to 400), and 95 costs 500
        // with only 400 left, leaving 0 rather than a negative sum.
        Game.Do("set Truck3 speed 30", "set Truck3 speed 65");
        Assert.Equal(400, PlayerPrefs.GetInt("MyMoney"));
        Game.Do("set Truck3 speed 30", "set Truck3 speed 95");
        Assert.Equal(0, PlayerPrefs.GetInt("MyMoney"));
        // After MissionUiTrigger no job is active, so 95 draws no fine.
        Game.Do("set Truck3 speed 30", "click PlayManager MissionUiTrigger", "set Truck3 speed 95");
        Assert.False(Game.Active("FinePanel"));
    }

    [Fact]
    public void Timer_counts_down_runs_out_and_the_time_out_panel_offers_more_time_and_fuel()
    {
        // Job 0 gives 4 minutes (_timers 4), so 0.4 s in, the clock already reads 03 : 59.
        Game.AcceptJob(0);
        Game.Do("wait 0.4");
        Assert.Equal("03 : 59", Game.Text("TimerText"));
        // The clock is set to 2 s so it runs out within the next wait, pausing the game at
        // timeScale 0.
        TImerScript.instance.ConvertSecondsToMinutes(2);
        Game.Do("wait 2.5");
        Assert.True(Game.Active("TimeOutPanel") && Game.Active("QualityPanel"));
        Assert.False(Game.Active("TimerPanel"));
        Assert.Equal(0, Time.timeScale);
        // Option 23 gives more time and unpauses; 1.5 s later the clock reads 00 : 58.
        Game.Do("click PlayManager PanelSettings 23", "wait 1.5");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("00 : 58", Game.Text("TimerText"));
        float fuel = PlayManager.instance.FuelSlider.value;
        // Option 22 adds 50 fuel; the range allows up to one unit more.
        Game.Do("click PlayManager PanelSettings 22");
        Assert.InRange(PlayManager.instance.FuelSlider.value, fuel + 50, fuel + 51);
        // With goods damage at 0, option 19 opens the goods panel and pauses again.
        Game.Do("set GoodsDamageSlider value 0", "click PlayManager PanelSettings 19");
        Assert.True(Game.Active("GoodsPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact] // a minute rolls over; a delivered job stops the clock without a time-out
    public void Timer_rolls_over_a_minute_and_stops_when_the_job_ends()
    {
        Game.AcceptJob(0);
        // 61 s is 01 : 01; two whole-second ticks within 1.8 s bring it to 59, shown as 00 : 59
        // once the minute rolls over.
        TImerScript.instance.ConvertSecondsToMinutes(61);
        Game.Do("wait 1.8");
        Assert.Equal("00 : 59", Game.Text("TimerText"));
        // Ending the job mid-count leaves 00 : 00 with no time-out, and time keeps running at
        // scale 1.
        Game.Do("click PlayManager MissionUiTrigger", "wait 61");
        Assert.Equal("00 : 00", Game.Text("TimerText"));
        Assert.False(Game.Active("TimeOutPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GearChange_switches_forward_and_back()
    {
        // Scene 1, PlayOne, starts in forward gear: Scenes hides GBI, while GFI is a filled object
        // left active.
        Game.Start(1);
        Assert.True(Game.Active("GFI") && !Game.Active("GBI"));
        Game.Do("click PlayManager GearChange");
        Assert.True(Game.Active("GBI"));
        Assert.False(Game.Active("GFI") || PlayManager.instance.GearUp);
        Game.Do("click PlayManager GearChange");
        Assert.True(Game.Active("GFI") && PlayManager.instance.GearUp);
        Assert.False(Game.Active("GBI"));
    }

    [Fact]
    public void HeadLightON_toggles_the_lights_and_their_icon()
    {
        Game.Start(1);
        Assert.Contains("image=off", Game.Show("HeadLight_On_UI"));
        // Each click flips the truck's headLightsOn and the icon's image between on and off.
        Game.Do("click PlayManager HeadLightON");
        Assert.Equal("True", Game.Get("Truck3", "headLightsOn"));
        Assert.Contains("image=on", Game.Show("HeadLight_On_UI"));
        Game.Do("click PlayManager HeadLightON");
        Assert.Equal("False", Game.Get("Truck3", "headLightsOn"));
        Assert.Contains("image=off", Game.Show("HeadLight_On_UI"));
    }

    [Fact]
    public void Indicators_blink_left_right_and_both_until_turned_off()
    {
        Game.Start(1);
        Assert.Equal("False", Game.Get("Truck3LightLeft", "enabled"));
        Assert.Equal("False", Game.Get("Truck3LightRight", "enabled"));
        Assert.Contains("image=off", Game.Show("LeftIn"));
        // After 0.6 s the left light and icon are on while the right side stays off; 0.5 s later
        // the left ones are off again, so they blink.
        Game.Do("click PlayManager TurnLeft", "wait 0.6");
        Assert.Equal("True", Game.Get("Truck3LightLeft", "enabled"));
        Assert.Contains("image=on", Game.Show("LeftIn"));
        Assert.Contains("image=off", Game.Show("RightIn"));
        Assert.Equal("False", Game.Get("Truck3LightRight", "enabled"));
        Game.Do("wait 0.5");
        Assert.Equal("False", Game.Get("Truck3LightLeft", "enabled"));
        Assert.Contains("image=off", Game.Show("LeftIn"));
        // A second TurnLeft stops the blinking: 2 s on, the icon is still off.
        Game.Do("click PlayManager TurnLeft", "wait 2");
        Assert.Contains("image=off", Game.Show("LeftIn"));
        Game.Do("click PlayManager TurnRight", "wait 0.6");
        Assert.Contains("image=on", Game.Show("RightIn"));
        Assert.Contains("image=off", Game.Show("LeftIn"));
        Game.Do("click PlayManager TurnBothOn", "wait 1", "wait 0.6");
        Assert.Contains("image=on", Game.Show("LeftIn"));
        Assert.Contains("image=on", Game.Show("RightIn"));
    }

    [Fact]
    public void Handbrake_freezes_and_frees_the_truck()
    {
        Game.Start(1);
        Assert.Contains("image=off", Game.Show("HandBrake_UI"));
        // The handbrake sets the truck's Rigidbody constraints to FreezePosition; a second click
        // sets them back to None.
        Game.Do("click PlayManager HandBreackButton");
        Assert.Contains("image=on", Game.Show("HandBrake_UI"));
        Assert.Equal("FreezePosition", Game.Get("Truck3", "constraints"));
        Game.Do("click PlayManager HandBreackButton");
        Assert.Equal("None", Game.Get("Truck3", "constraints"));
    }

    [Fact]
    public void Horn_plays()
    {
        Game.Start(1);
        // The horn is Truck3's Horn AudioSource, whose Play prints this line.
        Assert.Contains("Truck3Horn sound plays", Game.Do("click PlayManager HornPlay"));
    }

    [Fact]
    public void Camera_view_6_hides_the_HUD_and_driver_and_StartCameraUI_picks_the_panels()
    {
        Game.Start(1);
        // View 6 hides the speed meter, minimap and driver model; view 0 shows them again.
        Game.Do("set PlayManager CameraCount 6");
        Assert.False(Game.Active("Meter1") || Game.Active("MiniMap") || Game.Active("Truck3Driver"));
        Game.Do("set PlayManager CameraCount 0");
        Assert.True(Game.Active("Meter1") && Game.Active("MiniMap") && Game.Active("Truck3Driver"));
        // StartCameraUI hides PlayPanel for view 1 and shows it for view 2.
        Game.Do("set PlayManager CameraCount 1", "click PlayManager StartCameraUI");
        Assert.False(Game.Active("PlayPanel"));
        Game.Do("set PlayManager CameraCount 2", "click PlayManager StartCameraUI");
        Assert.True(Game.Active("PlayPanel"));
    }

    [Fact]
    public void Minimap_anchors_follow_full_screen()
    {
        Game.Start(1);
        // The anchors follow isFullScreen as it stands at the call: (0.5, 0.5) when full screen, a
        // minimum of (0.7, 0.75) when not; clearing the flag afterwards leaves them as they were
        // set.
        Game.Do("set bl_MiniMap isFullScreen true", "click PlayManager MapClick");
        Assert.Equal("(0.5, 0.5)", Game.Get("MiniMap", "anchorMax"));
        Game.Do("set bl_MiniMap isFullScreen false", "click PlayManager MiniMapCall");
        Assert.Equal("(0.7, 0.75)", Game.Get("MiniMap", "anchorMin"));
        Game.Do("set bl_MiniMap isFullScreen true", "click PlayManager MiniMapCall", "set bl_MiniMap isFullScreen false");
        Assert.Equal("(0.5, 0.5)", Game.Get("MiniMap", "anchorMin"));
    }

    [Fact]
    public void Steering_modes_and_pause()
    {
        Game.Start(1);
        // Options 13, 14 and 15 choose wheel, touch and accelerometer steering, each showing its
        // own On marker; option 4 pauses at timeScale 0.
        Game.Do("click PlayManager PanelSettings 13");
        Assert.True(Game.Active("SteerOn"));
        Assert.Equal("True", Game.Get("Truck3", "steeringWheelControl"));
        Game.Do("click PlayManager PanelSettings 14");
        Assert.True(Game.Active("TouchOn"));
        Assert.Equal("False", Game.Get("Truck3", "steeringWheelControl"));
        Game.Do("click PlayManager PanelSettings 15");
        Assert.True(Game.Active("AccelerometerOn"));
        Assert.Equal("True", Game.Get("Truck3", "useAccelerometerForSteer"));
        Game.Do("click PlayManager PanelSettings 4");
        Assert.True(Game.Active("PausePanel") && PlayManager.instance.PauseGame);
        Assert.Equal(0, Time.timeScale);
    }
}
