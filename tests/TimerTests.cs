/*
 * Builds level 1 with a set level time, runs frames and triggers through the scene harness, then
 * checks the timer's remaining value and its minutes, seconds and hundredths text.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class TimerTests : SceneTest
{
    [Fact]
    public void TimeLeftCountsBonusesRedLinesAndTimeRun()
    {
        Level l = Level(1);
        l.state.levelTime = 70;
        for (int i = 0; i < 18; i++) Engine.Frame(0.25f);
        Trigger(l.pivot, Thing("Bonus"));
        Trigger(l.pivot, Thing("Bonus"));
        Trigger(l.pivot, Thing("RedLine"));
        Engine.Frame(0.25f);
        // Nineteen frames of 0.25 s run 4.75 s, so 67.25 means the two bonuses and the red line
        // together add 2 s: 70 − 4.75 + 2 = 67.25.
        Assert.Equal(67.25f, l.timer.levelTimerOutValue);
        Assert.Equal("1", l.timer.counterMinutes.Text);
        Assert.Equal("07", l.timer.counterSeconds.Text);
        Assert.Equal("25", l.timer.counterMiliSeconds.Text);
    }

    [Fact]
    public void TimerFreezesWhileOffAndStopsAtZero()
    {
        Level l = Level(1);
        l.state.levelTime = 2;
        Run(1);
        Trigger(l.pivot, Thing("Distance"));
        Run(0.5f);
        float left = l.timer.levelTimerOutValue;
        Run(2);
        Assert.Equal(left, l.timer.levelTimerOutValue);

        Engine.Reset();
        l = Level(1);
        l.state.levelTime = 2;
        Run(1.99f);
        // At zero the counter must read 0:00.00 rather than go negative.
        Assert.Equal(0, l.timer.levelTimerOutValue);
        Assert.Equal("0:00.00", l.timer.counterMinutes.Text + ":" + l.timer.counterSeconds.Text + "." + l.timer.counterMiliSeconds.Text);
    }
}
