/*
 * Checks how the runner dies on a level scene: that a death box kills only once and then freezes
 * position, timer and sound, which obstacle and guard pairs are fatal or count as passed, and what
 * happens when the level clock runs out. Results are read back through the runner's counters,
 * animations and sounds.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class DeathTests : SceneTest
{
    [Fact]
    public void DeathBoxKillsOnce()
    {
        Level l = Level(1);
        Run(1);
        Trigger(l.pivot, Thing("Death"));
        Assert.True(l.model.animation.IsPlaying("death"));
        // A death slows the game to a time scale of 0.7, turns off the runner's timeOnOffTrigger
        // and dismisses the bonus magnet panel.
        Assert.Equal(0.7f, Time.timeScale);
        Assert.False(l.runner.timeOnOffTrigger);
        Assert.Equal("Dismiss Back", l.bonusMagnetPanel.lastTransition);
        Run(0.1f);
        float z = Z(l);
        string time = l.timer.counterMiliSeconds.Text;
        // A second death box a moment later must change nothing: the z position and timer text
        // stay put over the next second, and the death sound has still played only once.
        Trigger(l.pivot, Thing("Death"));
        Run(1);
        Assert.Equal(z, Z(l));
        Assert.Equal(time, l.timer.counterMiliSeconds.Text);
        Assert.Equal(1, l.runner.staticDeathSFX.playCount);
        Assert.True(l.model.animation.IsPlaying("death"));
    }

    /// <summary>
    /// Each row gives the obstacle, the guard, whether deathTrigger reaches 1 and the expected
    /// yellowBoxTriggerCountReal. Sliding or a ghost passes a Death box and counts it, god mode
    /// survives it uncounted, and sliding does not save the runner from StaticDeath or
    /// ElectricalDeath.
    /// </summary>
    [Theory]
    [InlineData("Death", "slide", false, 1)]
    [InlineData("Death", "ghost", false, 1)]
    [InlineData("Death", "god", false, 0)]
    [InlineData("StaticDeath", "slide", true, 0)]
    [InlineData("StaticDeath", "ghost", false, 0)]
    [InlineData("ElectricalDeath", "slide", true, 0)]
    [InlineData("ElectricalDeath", "god", false, 0)]
    public void WhatSurvivesAnObstacle(string obstacle, string guard, bool dies, int passed)
    {
        Level l = Level(1);
        l.runner.godMode = guard == "god";
        Run(0.1f);
        if (guard == "slide") Swipe(0, -100);
        if (guard == "ghost") Trigger(l.pivot, Thing("GhostRunner"));
        Trigger(l.pivot, Thing(obstacle));
        Assert.Equal(dies, l.runner.deathTrigger == 1);
        Assert.Equal(passed, l.runner.yellowBoxTriggerCountReal);
    }

    [Fact]
    public void TimeRunningOutPlaysTimedeathAndSlowsToAStop()
    {
        Level l = Level(1);
        l.state.levelTime = 1;
        // With one second on the clock, 1.02 seconds is just past zero, so timedeath must be
        // playing; the runner keeps moving for a short while and stands still by the third second.
        Run(1.02f);
        Assert.True(l.model.animation.IsPlaying("timedeath"));
        float z = Z(l);
        Run(0.1f);
        Assert.True(Z(l) > z);
        Run(1);
        z = Z(l);
        Run(1);
        Assert.Equal(z, Z(l));
        Assert.Equal(1, l.runner.timeDeathSFX.playCount);
        Assert.Equal(0, l.runner.staticDeathSFX.playCount);
    }
}
