/*
 * Covers gold and trucks in the Home scene, plus trailer choice in PlayOne. A new player has 200
 * gold and starts on Truck3, the Giant Defender, priced at 2000, so the gold amounts below are
 * chosen around that price. ThisTruck holds the current index, and a truck's key holds its price,
 * which drops to 0 when the truck is bought.
 */
using UnityEngine;
using Xunit;

public class TruckTests
{
    [Fact]
    public void Gold_is_added_set_and_read_back_from_the_save()
    {
        Game.Start(0);
        Game.Do("click PlayManager GetMoreGold 300");
        // 200 to start plus 300 gives 500.
        Assert.Equal("500", Game.Text("GoldText"));
        Assert.Equal(500, PlayerPrefs.GetInt("MyMoney"));
        Game.Do("set PlayManager Gold 42", "click PlayManager SetGold");
        Assert.Equal("42", Game.Text("GoldText"));
        Game.Do("set PlayManager Gold 7", "click PlayManager GetGold");
        // GetGold reloads the saved 42 over the 7 just set.
        Assert.Equal("42", Game.Get("PlayManager", "Gold"));
    }

    [Fact]
    public void Truck_panel_shows_price_and_buy_or_drive()
    {
        Game.Start(2);
        Assert.Equal("Giant Defender", Game.Text("NameText"));
        Assert.Equal("$ 2000", Game.Text("PriceText"));
        Assert.True(Game.Active("BuyInGarage") && Game.Active("PriceTextButton"));
        Assert.Contains("interactable=false", Game.Show("DriveButton"));
        // The next truck's price of 0 makes it drivable with nothing to buy.
        Game.Do("click PlayManager TruckNext");
        Assert.Equal("$ 0", Game.Text("PriceText"));
        Assert.False(Game.Active("BuyInGarage"));
        Assert.Contains("interactable=true", Game.Show("DriveButton"));
    }

    [Fact] // the purchase flags, set here by the test alone
    public void Purchase_flags_free_the_Giant_Defender_or_every_truck()
    {
        Game.Start(2);
        PlayerPrefs.SetInt("AdRemove", 1);
        // The flags are read during a frame, so each change is followed by wait 0; AdRemove frees
        // the Giant Defender, and the previous truck stays locked until UnlockAllTruck is set.
        Game.Do("wait 0");
        Assert.Contains("interactable=true", Game.Show("DriveButton"));
        Game.Do("click PlayManager TruckPrev");
        Assert.Contains("interactable=false", Game.Show("DriveButton"));
        PlayerPrefs.SetInt("UnlockAllTruck", 1);
        Game.Do("wait 0");
        Assert.Contains("interactable=true", Game.Show("DriveButton"));
        Assert.False(Game.Active("BuyInGarage"));
    }

    [Fact]
    public void BuyTruck_with_gold_frees_it_and_saves_its_price()
    {
        Game.Start(2);
        // 200 + 1900 = 2100, and the 2000 price leaves 100.
        Game.Do("click PlayManager GetMoreGold 1900", "click PlayManager BuyTruck");
        Assert.Equal("100", Game.Text("GoldText"));
        Assert.Equal(0, PlayerPrefs.GetInt("Truck3"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Truck2"));
        Assert.Equal("$ 0", Game.Text("PriceText"));
        Assert.Contains("interactable=true", Game.Show("DriveButton"));
    }

    [Fact]
    public void BuyTruck_with_too_little_gold_prompts_and_leads_to_the_store()
    {
        Game.Start(2);
        // 200 + 1799 = 1999, one short of 2000, so nothing is spent and the saved price stays.
        Game.Do("click PlayManager GetMoreGold 1799", "click PlayManager BuyTruck");
        Assert.True(Game.Active("NoCoinPromptPanel"));
        Assert.Equal("1999", Game.Text("GoldText"));
        Assert.Equal(2000, PlayerPrefs.GetInt("Truck3"));
        Game.Do("click PlayManager PromptToStore");
        Assert.False(Game.Active("NoCoinPromptPanel"));
        Assert.True(Game.Active("StorePanel"));
    }

    [Fact]
    public void TruckNext_and_TruckPrev_wrap_and_the_panel_opens_and_closes()
    {
        Game.Start(2);
        Game.Do("click PlayManager TruckNext");
        // Truck3 is the last, so Next wraps to Truck0 and Prev from Truck0 returns to Truck3.
        Assert.True(Game.Active("Truck0"));
        Assert.False(Game.Active("Truck3"));
        Assert.Equal(0, PlayerPrefs.GetInt("ThisTruck"));
        Game.Do("click PlayManager TruckPrev");
        Assert.True(Game.Active("Truck3"));
        Game.Do("click PlayManager TruckPrev");
        Assert.Equal("Titan", Game.Text("NameText"));
        // TruckPanelC toggles the panel, while TruckPanelDone only closes it and also shows the
        // minimap.
        Game.Do("click PlayManager TruckPanelC");
        Assert.False(Game.Active("TruckPanel"));
        Assert.True(Game.Active("PlayPanel"));
        Game.Do("click PlayManager TruckPanelC");
        Assert.True(Game.Active("TruckPanel"));
        Game.Do("click PlayManager TruckPanelDone");
        Assert.False(Game.Active("TruckPanel"));
        Assert.True(Game.Active("PlayPanel") && Game.Active("MiniMap"));
    }

    [Fact]
    public void TruckConfig_shows_the_bars_of_the_current_truck()
    {
        Game.Start(2);
        // Each stat shows bars up to its value, so Pickup3 on and Pickup4 off means a pickup of 3.
        Assert.True(Game.Active("Speed4") && Game.Active("Pickup3") && Game.Active("Handling4"));
        Assert.False(Game.Active("Pickup4"));
        // The bars are redrawn for the new truck by clicking CurTruck after the change.
        Game.Do("click PlayManager TruckNext", "click TruckConfig CurTruck");
        Assert.True(Game.Active("Speed1") && Game.Active("Pickup4") && Game.Active("Handling2"));
        Assert.False(Game.Active("Speed2") || Game.Active("Handling3"));
    }

    [Fact]
    public void TrailerNext_and_TrailerPre_wrap_and_TrailerSet_hitches_one()
    {
        Game.Start(1);
        // Two Next steps reach loader 2 and a third wraps to 0; Prev from 0 then wraps back to 2.
        Game.Do("click PlayManager TrailerNext", "click PlayManager TrailerNext");
        Assert.True(Game.Active("Truck3Loader2"));
        Game.Do("click PlayManager TrailerNext");
        Assert.True(Game.Active("Truck3Loader0"));
        Assert.False(Game.Active("Truck3Loader2"));
        Game.Do("click PlayManager TrailerPre");
        Assert.True(Game.Active("Truck3Loader2"));
        // Browsing loaders does not hitch; only TrailerSet shows the trailer and sets
        // CurrentTrailer.
        Assert.False(Game.Active("Truck3Trailer"));
        Game.Do("click PlayManager TrailerSet 1");
        Assert.True(Game.Active("Truck3Trailer") && Game.Active("Truck3Loader1"));
        Assert.Equal("1", Game.Get("Truck3", "CurrentTrailer"));
    }
}
