/*
 * Checks the runner's movement. It runs forward at 10 units a second, and swipes up and down play
 * jump and slide. Sideways swipes move it to a neighbouring wall, turn gravity toward that wall
 * and rotate the pivot. Each control works only while its flag in the level state is on.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class RunnerTests : SceneTest
{
    [Fact]
    public void RunsForwardAndSwipesJumpSlideAndChangeWall()
    {
        Level l = Level(1);
        Run(1);
        Assert.Equal(10, Z(l), 1);
        Assert.True(l.model.animation.IsPlaying("run"));

        Swipe(0, 100);
        Assert.True(l.model.animation.IsPlaying("jump"));
        Assert.True(l.runner.jumpSFX.isPlaying);
        Run(1);
        Assert.True(l.model.animation.IsPlaying("run"));

        Swipe(0, -100);
        Assert.True(l.model.animation.IsPlaying("slide"));

        // A right swipe moves the runner to wall 1 and points gravity along +x. The pivot turns
        // gradually: part way at 0.4 seconds and at 90 degrees by 0.9.
        Swipe(100, 0);
        Assert.Equal(1, l.runner.currentWall);
        Assert.Equal(new Vector3(10, 0, 0), Physics.gravity);
        Run(0.4f);
        float halfway = l.pivot.transform.eulerAngles.z;
        Run(0.5f);
        Assert.InRange(halfway, 10, 80);
        Assert.Equal(90, l.pivot.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void WallsStopAtMinusOneAndOne()
    {
        Level l = Level(1);
        Run(0.1f);
        // Two right swipes reach only wall 1.
        for (int i = 0; i < 2; i++) { Swipe(100, 0); Run(1); }
        Assert.Equal(1, l.runner.currentWall);
        // The right swipe on wall 1 is dropped, so the first left swipe stays on wall 0.
        for (int i = 0; i < 3; i++) { Swipe(-100, 0); Run(1); Assert.Equal(System.Math.Max(-i, -1), l.runner.currentWall); }
        // At wall -1, gravity points along -x and the pivot sits at 270 degrees.
        Assert.Equal(new Vector3(-10, 0, 0), Physics.gravity);
        Assert.Equal(270, l.pivot.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void ControlsAreOffWhenTheirFlagIsOff()
    {
        Level l = Level(1);
        // With all three flags off every swipe is ignored: the run animation keeps playing, the
        // wall stays 0 and no jump or slide sound plays.
        l.state.sliding = l.state.jumping = l.state.gravity = false;
        Run(0.1f);
        Swipe(0, 100);
        Swipe(0, -100);
        Swipe(100, 0);
        Assert.True(l.model.animation.IsPlaying("run"));
        Assert.Equal(0, l.runner.currentWall);
        Assert.Equal(0, l.runner.jumpSFX.playCount + l.runner.slideSFX.playCount);
    }
}
