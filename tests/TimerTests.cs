/*
 * Checks the timer's MM : SS text: 125 s shows 02 : 05 after the next frame, hence each wait 0.
 */
using UnityEngine;
using Xunit;

public class TimerTests
{
    [Fact]
    public void ConvertSecondsToMinutes_shows_minutes_and_seconds()
    {
        Game.Start(1);
        TImerScript.instance.ConvertSecondsToMinutes(125);
        Game.Do("wait 0");
        Assert.Equal("02 : 05", Game.Text("TimerText"));
        foreach (var (seconds, text) in new[] { (605, "10 : 05"), (615, "10 : 15"), (135, "02 : 15") })
        {
            TImerScript.instance.ConvertSecondsToMinutes(seconds);
            Game.Do("wait 0");
            Assert.Equal(text, Game.Text("TimerText"));
        }
        // Setting the seconds alone keeps the 2 minutes from 135 s and drops the fraction, so 9.3
        // shows 09.
        Game.Do("set TimerText seconds 9.3");
        Assert.Equal("02 : 09", Game.Text("TimerText"));
        TImerScript.instance.ResetTImer();
        Assert.Equal("00 : 00", Game.Text("TimerText"));
    }
}
