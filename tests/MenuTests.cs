/*
 * Checks the screen changes made by UIAnimation and PlayManager: store, settings, exit menu, info
 * panel, mode select and city map. The tests read which panels are active, the tween flags named
 * playedForward, and UIAnimation's screenNum, the screen that ExitToGame returns to.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Store_opens_and_closes_back_to_the_garage()
    {
        Game.Start(0);
        Game.Do("click UIAnimation GarageToStore");
        Assert.True(Game.Active("StorePanel"));
        Assert.False(Game.Active("HomeGarage"));
        // Opening the store plays the home page tween backward.
        Assert.Equal("False", Game.Get("HomePage0", "playedForward"));
        Game.Do("click UIAnimation StoreToGarage");
        Assert.False(Game.Active("StorePanel"));
        Assert.True(Game.Active("HomeGarage"));
        Assert.Equal("0", Game.Get("UIAnimation", "screenNum"));
    }

    [Fact]
    public void Settings_pause_the_drive_and_closing_them_resumes_it()
    {
        Game.Start(1);
        Game.Do("click UIAnimation GarageToSettings");
        Assert.True(Game.Active("SettingPanel") && Game.Active("PausePanel"));
        Assert.False(Game.Active("MiniMap"));
        // While driving, settings pause the game through a Time.timeScale of 0 and PauseGame.
        Assert.Equal(0, Time.timeScale);
        Assert.True(PlayManager.instance.PauseGame);
        Game.Do("click UIAnimation SettingsToGarage");
        Assert.Equal(1, Time.timeScale);
        Assert.False(PlayManager.instance.PauseGame);
        Assert.True(Game.Active("MiniMap"));
        // With the settings tween marked as having a completion callback, opening still leaves
        // time stopped.
        Game.Do("set SettingsPage0 hasOnComplete true", "click UIAnimation GarageToSettings");
        Assert.Equal(0, Time.timeScale);
        // Start resets timeScale to 1, so the last check shows that settings in the garage do not
        // pause.
        Game.Start(0);
        Game.Do("click UIAnimation GarageToSettings");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Exit_menu_opens_by_Escape_or_button_goes_back_to_the_game_and_quits()
    {
        Game.Start(0);
        // The wait 0 adds one more frame before the panel is checked.
        Game.Do("key Escape", "wait 0");
        Assert.True(Game.Active("ExitPanel") && Game.Active("FadeSettingPanel"));
        Assert.Equal("True", Game.Get("ExitMenu0", "playedForward"));
        Game.Do("click PlayManager ExitToGame");
        Assert.False(Game.Active("ExitPanel"));
        Assert.True(Game.Active("HomeGarage"));
        Assert.Equal("False", Game.Get("ExitMenu0", "playedForward"));
        Game.Do("key Escape");
        // Commands.Run closes the menu without the frame that Game.Do adds, so the next Escape
        // comes with no frame after the close, and the test expects the menu to stay shut.
        Commands.Run("click PlayManager ExitToGame");
        Game.Do("key Escape");
        Assert.False(Game.Active("ExitPanel"));
        Game.Do("click UIAnimation ExitOnButton");
        Assert.True(Game.Active("ExitPanel"));
        Game.Do("click PlayManager QuitGame");
        Assert.True(PlayerLoop.QuitCalled);
        Assert.Equal(1, PlayerPrefs.GetInt("ChartBoostOn"));
    }

    [Theory] // ExitToGame goes back to the screen that the exit menu came from
    [InlineData(0, "HomeGarage")]
    [InlineData(1, "StorePanel")]
    [InlineData(2, "HomeGarage")]
    [InlineData(3, "FreeCoinPrompt")]
    [InlineData(4, "JobPanel")]
    [InlineData(5, "CompletePanel")]
    public void ExitToGame_returns_to_each_screen(int screen, string panel)
    {
        Game.Start(0);
        // PanelSettings 25 opens the exit menu, then screenNum is overwritten to choose where
        // ExitToGame returns; screens 0 and 2 both lead to the garage.
        Game.Do("click PlayManager PanelSettings 25", $"set UIAnimation screenNum {screen}", "click PlayManager ExitToGame");
        Assert.True(Game.Active(panel));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Info_panel_toggles_and_its_tween_plays()
    {
        Game.Start(0);
        Game.Do("click UIAnimation InfoActive");
        Assert.True(Game.Active("InfoPanel"));
        Assert.Equal("True", Game.Get("InfoPanelTween", "playedForward"));
        Game.Do("click UIAnimation InfoActive");
        Assert.False(Game.Active("InfoPanel"));
        // PanelSettings 11 toggles the same panel as InfoActive.
        Game.Do("click PlayManager PanelSettings 11");
        Assert.True(Game.Active("InfoPanel"));
        Game.Do("click PlayManager PanelSettings 11");
        Assert.False(Game.Active("InfoPanel"));
        Assert.True(Game.Active("HomeGarage"));
    }

    [Fact]
    public void City_map_and_mode_select_open_and_cancel()
    {
        Game.Start(0);
        Game.Do("click UIAnimation GarageToModeSelect");
        Assert.True(Game.Active("ModeSelectPanel"));
        // Mode 3 closes the selector without opening the map, unlike mode 1 in SceneTests.
        Game.Do("click UIAnimation ModeSelectNum 3");
        Assert.False(Game.Active("ModeSelectPanel"));
        Assert.Equal("False", Game.Get("CityMap0", "playedForward"));
        Game.Do("click UIAnimation GarageToMap");
        Assert.True(Game.Active("CityMapPanel"));
        Assert.Equal("True", Game.Get("CityMap0", "playedForward"));
        // The map is screen 3; CityMapToGarage sets it back to 0 and plays the home tween forward,
        // while MapToGarage only reverses the map tween.
        Assert.Equal("3", Game.Get("UIAnimation", "screenNum"));
        Game.Do("click UIAnimation MapToGarage");
        Assert.Equal("False", Game.Get("CityMap0", "playedForward"));
        Game.Do("click UIAnimation CityMapToGarage");
        Assert.Equal("0", Game.Get("UIAnimation", "screenNum"));
        Assert.Equal("True", Game.Get("HomePage0", "playedForward"));
    }
}
