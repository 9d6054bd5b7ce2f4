/*
 * Checks that the level's state object, once started, saves SlideOn, JumpOn and GravityOn, the
 * good and excellent limits under its level number, and that number as the current level index.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PerLevelStateTests : SceneTest
{
    /// <summary>
    /// Level 3 saves its flags as given, with 0 for jumping only. Level 4 saves 1 for all three
    /// even though all are set false, so the saved flags are not a plain copy for every level.
    /// </summary>
    [Theory]
    [InlineData(3, true, false, true, 1, 0, 1)]
    [InlineData(4, false, false, false, 1, 1, 1)]
    public void ControlFlagsAndLimitsAreSaved(int n, bool sliding, bool jumping, bool gravity, int slideOn, int jumpOn, int gravityOn)
    {
        Level l = Level(n);
        l.state.sliding = sliding;
        l.state.jumping = jumping;
        l.state.gravity = gravity;
        Step();
        Assert.Equal((slideOn, jumpOn, gravityOn), (PlayerPrefs.GetInt("SlideOn"), PlayerPrefs.GetInt("JumpOn"), PlayerPrefs.GetInt("GravityOn")));
        Assert.Equal(10, PlayerPrefs.GetInt("Level" + n + "_goodLimit"));
        Assert.Equal(20, PlayerPrefs.GetInt("Level" + n + "_excellentLimit"));
        Assert.Equal(n, PlayerPrefs.GetInt("currentLevelIndex"));
    }
}
