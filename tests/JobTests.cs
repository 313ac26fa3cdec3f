/*
 * Drives the job flow in the PlayOne scene: opening the job page, choosing and accepting a job,
 * picking up its trailer, delivering it and starting another. Each test begins with Game.Start or
 * Game.AcceptJob, which clear PlayerPrefs, so the unlock flag and drop counters start unset every
 * time. Do advances one 1/30 s frame after each command. Show, Text, Get and Active run a command
 * with no frame after it, and direct calls on PlayManager.instance take effect at once.
 */
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void MissionPanelActivate_opens_the_job_page()
    {
        Game.Start(1);
        Game.Do("click PlayManager MissionPanelActivate");
        Assert.True(Game.Active("JobPanel"));
        // Screen number 4 is the job page; ExitToGame_returns_to_each_screen maps the same number
        // back to JobPanel.
        Assert.Equal("4", Game.Get("UIAnimation", "screenNum"));
        Assert.Equal("True", Game.Get("JobPage0", "playedForward"));
    }

    [Fact]
    public void Job_buttons_show_the_open_jobs_and_a_click_selects_one()
    {
        Game.Start(1);
        Game.Do("click PlayManager MissionPanelActivate");
        // Button 1's cost of 2000 is the same figure that GetGoodsInfo reports as the job's
        // earnings.
        Assert.Equal("Steel delivery", Game.Text("MissionButton1Title"));
        Assert.Equal("2000", Game.Text("MissionButton1Cost"));
        Assert.Contains("interactable=true", Game.Show("MissionButton1"));
        Assert.False(Game.Active("MissionButton1Cover"));
        Game.Do("click MissionButton1 SelectMission");
        Assert.Equal("1", Game.Get("NewGameManager", "_currMissionIndex"));
        Assert.Contains("interactable=true", Game.Show("AcceptButton"));
    }

    [Fact] // a job is locked while its lock image shows, unless the purchase flag (set by the test) unlocks all
    public void Locked_jobs_cannot_be_chosen_unless_all_jobs_are_unlocked()
    {
        Game.Start(1);
        Game.Do("click PlayManager MissionPanelActivate", "click MissionButton3 SelectMission");
        // Job 3 is locked for a new player, so the click leaves the selection at its start value 0
        // and the title stays empty.
        Assert.Equal("0", Game.Get("NewGameManager", "_currMissionIndex"));
        Assert.Contains("interactable=false", Game.Show("MissionButton3"));
        Assert.True(Game.Active("MissionButton3Cover"));
        Assert.Equal("", Game.Text("MissionButton3Title"));
        // Start clears PlayerPrefs, so the flag has to be set after it; it is in place before the
        // job panel opens on the next command.
        Game.Start(1);
        PlayerPrefs.SetInt("unlockAllJobs", 1);
        Game.Do("click PlayManager MissionPanelActivate", "click MissionButton3 SelectMission");
        Assert.Equal("3", Game.Get("NewGameManager", "_currMissionIndex"));
        Assert.Equal("Timber delivery", Game.Text("MissionButton3Title"));
        Assert.Contains("image=off", Game.Show("MissionButton3Lock"));
    }

    [Fact]
    public void AcceptMission_starts_the_job_with_its_trailer_and_timer()
    {
        Game.AcceptJob(1);
        Assert.False(Game.Active("JobPanel"));
        Assert.True(Game.Active("QualityPanel") && Game.Active("PlayPanel"));
        // A new job starts with its goods undamaged, at 100 of 100.
        Assert.Contains("value=100/100", Game.Show("GoodsDamageSlider"));
        // Job 1 shows the parked trailer with loader 1 and not loader 0, while job 0 later gets
        // loader 0, so the job index picks the loader.
        Assert.True(Game.Active("PlayerTrailer0") && Game.Active("PlayerTrailer0Loader1"));
        Assert.False(Game.Active("PlayerTrailer0Loader0"));
        Assert.True(PlayManager.instance.MissionActive);
        Game.Do("wait 1.5");
        // The job's time is 8 min, or 480 s; after the 1.5 s wait and the few 1/30 s frames since
        // accepting, just over 478 s remain, shown as 07 : 58.
        Assert.Equal("07 : 58", Game.Text("TimerText"));
    }

    [Fact]
    public void DeclineMission_goes_back_to_driving_and_the_job_point_returns_after_10_seconds()
    {
        Game.Start(1);
        Game.Do("click PlayManager MissionPanelActivate");
        // Hiding the job point by hand lets the test see DeclineMission bring it back.
        PlayManager.instance.currentMissionTrigger.SetActive(false);
        Game.Do("click PlayManager DeclineMission");
        Assert.False(Game.Active("JobPanel"));
        Assert.True(Game.Active("PlayPanel") && Game.Active("MiniMap"));
        // The point is still hidden 9.5 s after declining and is back by 10 s, which pins the
        // delay at about 10 s.
        Game.Do("wait 9.5");
        Assert.False(Game.Active("currentMissionTrigger"));
        Game.Do("wait 0.5");
        Assert.True(Game.Active("currentMissionTrigger"));
        Assert.False(PlayManager.instance.MissionActive);
    }

    [Fact]
    public void The_trucks_collider_picks_up_the_trailer_and_nothing_else_does()
    {
        Game.AcceptJob(1);
        // The touch of another trailer's trigger is ignored; only Truck3Collider hitches.
        Game.Do("trigger PlayerTrailer0Trigger PlayerTrailer1Trigger");
        Assert.True(Game.Active("PlayerTrailer0"));
        Game.Do("trigger PlayerTrailer0Trigger Truck3Collider");
        Assert.False(Game.Active("PlayerTrailer0"));
        Assert.True(Game.Active("Truck3Trailer") && Game.Active("Truck3Loader1"));
        // Right after hitching, the truck body is kinematic, and it is released before 0.6 s have
        // passed.
        Assert.Equal("True", Game.Get("Truck3", "isKinematic"));
        Game.Do("wait 0.6");
        Assert.Equal("False", Game.Get("Truck3", "isKinematic"));
        string trailer = Game.Get("Truck3", "CurrentTrailer");
        // A second touch after the hitch changes nothing: the body is not frozen again and the
        // trailer stays the same.
        Game.Do("trigger PlayerTrailer0Trigger Truck3Collider");
        Assert.Equal("False", Game.Get("Truck3", "isKinematic"));
        Assert.Equal(trailer, Game.Get("Truck3", "CurrentTrailer"));
    }

    [Fact]
    public void GetGoodsInfo_shows_the_current_job()
    {
        Game.AcceptJob(1);
        Game.Do("click PlayManager GetGoodsInfo");
        Assert.True(Game.Active("GoodsInfoPanel"));
        Assert.Equal("Logistics = CargoLine\nProduct = Steel\nDestination = Hillcrest\nEarnings = 2000 $\nTravel Distance = 8 km\nTime = 8 min",
            Game.Text("GoodsInfoText"));
        Game.Do("click PlayManager GetGoodsInfo");
        Assert.False(Game.Active("GoodsInfoPanel"));
    }

    [Fact]
    public void Delivery_shows_the_complete_page_and_ends_the_mission()
    {
        Game.AcceptJob(1);
        Game.Do("trigger PlayerTrailer0Trigger Truck3Collider", "wait 1", "click PlayManager MissionUiTrigger");
        Assert.True(Game.Active("CompletePanel"));
        Assert.False(Game.Active("Truck3Trailer"));
        Assert.Contains("interactable=false", Game.Show("AcceptButton"));
        Assert.False(PlayManager.instance.MissionActive);
        Assert.Equal("00 : 00", Game.Text("TimerText"));
        // The call that opens the page writes no drop counter; the second MissionUiTrigger call
        // adds 1 to both the total and the city count.
        Assert.Equal(0, PlayerPrefs.GetInt("DropCount"));
        Game.Do("click PlayManager MissionUiTrigger");
        Assert.Equal(1, PlayerPrefs.GetInt("DropCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("DropCountCity"));
    }

    [Fact]
    public void MissionContinue_offers_the_double_then_returns_to_driving_for_a_second_job()
    {
        Game.AcceptJob(1);
        // This run has no wait before delivery, and the double offer still appears while
        // DoubleClaim is left interactable.
        Game.Do("trigger PlayerTrailer0Trigger Truck3Collider", "click PlayManager MissionUiTrigger", "click PlayManager MissionContinue");
        Assert.True(Game.Active("DoublePrompt"));
        // Closing the offer with false clears the complete page, the quality panel and the parked
        // trailer, so a second job can start from the job point.
        Game.Do("click PlayManager DoublePromptActive false");
        Assert.False(Game.Active("DoublePrompt") || Game.Active("CompletePanel") || Game.Active("QualityPanel") || Game.Active("PlayerTrailer0"));
        Assert.True(Game.Active("PlayPanel") && Game.Active("currentMissionTrigger"));
        Game.Do("click PlayManager MissionPanelActivate", "click MissionButton0 SelectMission", "click PlayManager AcceptMission");
        Assert.True(Game.Active("PlayerTrailer0") && Game.Active("PlayerTrailer0Loader0"));
        Assert.True(PlayManager.instance.MissionActive);
        Game.Do("trigger PlayerTrailer0Trigger Truck3Collider");
        Assert.True(Game.Active("Truck3Loader0"));
    }

    [Fact] // without the double offer the page closes at once
    public void MissionContinue_without_the_double_goes_straight_back()
    {
        Game.AcceptJob(0);
        // Delivery here happens with no hitch trigger, and making DoubleClaim non-interactable
        // lets MissionContinue close the page without the prompt.
        Game.Do("click PlayManager MissionUiTrigger", "set DoubleClaim interactable false", "click PlayManager MissionContinue");
        Assert.False(Game.Active("DoublePrompt") || Game.Active("CompletePanel"));
        Assert.True(Game.Active("PlayPanel"));
    }

    [Fact] // what a completed purchase calls; the host refuses it
    public void UnclockAllJobs_opens_the_locked_jobs()
    {
        Game.Start(1);
        Game.Do("click PlayManager MissionPanelActivate");
        // Do clears the output before it runs, so the host's refusal is the first thing printed;
        // the direct call below is what unlocks.
        Assert.StartsWith("error:", Game.Do("click PlayManager UnclockAllJobs"));
        Assert.Contains("interactable=false", Game.Show("MissionButton2"));
        PlayManager.instance.UnclockAllJobs();
        Assert.Contains("interactable=true", Game.Show("MissionButton2"));
        Assert.False(Game.Active("MissionButton2Cover"));
        Assert.Equal("Fuel delivery", Game.Text("MissionButton2Title"));
        Assert.Equal("3000", Game.Text("MissionButton2Cost"));
    }

    [Fact]
    public void GetDamageFine_takes_the_lost_share_of_the_jobs_cash()
    {
        Game.AcceptJob(1);
        // A slider value of 25 means 75 of 100 lost; 75% of job 1's 2000 is 1500, stored as -1500.
        Game.Do("set GoodsDamageSlider value 25", "click PlayManager GetDamageFine");
        Assert.Equal("-1500", Game.Get("PlayManager", "GoodsDamage"));
    }
}
