/*
 * Checks the scripts that run around a death or the end of the clock on a level scene: the restart
 * panels coming in, the fade overlay read back through GUI.color, the low-time pulse and warning
 * sound, and the restart button reloading the level. Deaths and bonuses are raised by triggering a
 * Death or Bonus object against the runner's pivot.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class DeathScreenTests : SceneTest
{
    [Fact]
    public void RestartPanelsComeInOnceADeathClipHasPlayedASecond()
    {
        Level l = Level(1);
        TapRestartButton tap = Add<TapRestartButton>(Make("TapRestart"), t =>
        {
            t.character = l.model;
            t.tapRestartPanel = Panel("TapRestartPanel", 300);
            t.panelKarartma = Panel("PanelKarartma", 300);
            t.mainMenuButtonPanel = Panel("MainMenuButtonPanel", 300);
        });
        Run(2);
        Trigger(l.pivot, Thing("Death"));
        // The panels must still be out 1.3 seconds after the death, and all three must be in by
        // 1.5 seconds.
        Run(1.3f);
        Assert.False(tap.tapRestartPanel.isIn);
        Run(0.2f);
        Assert.True(tap.tapRestartPanel.isIn && tap.panelKarartma.isIn && tap.mainMenuButtonPanel.isIn);
    }

    [Fact]
    public void FadeOverlayGrowsWhileTheCameraStandsStill()
    {
        Level l = Level(1);
        GameObject camera = Make("Camera", parent: l.pivot);
        Add<FaderYouAreDeath>(camera, f => f.kamera = camera);
        Run(1);
        // Before any death the overlay alpha is 0; afterwards, alpha sampled at 0.5 and at 1
        // second must be positive and rising.
        Assert.Equal(0, GUI.color.a);
        Trigger(l.pivot, Thing("Death"));
        Run(0.5f);
        float alpha = GUI.color.a;
        Run(0.5f);
        Assert.True(alpha > 0 && GUI.color.a > alpha);
    }

    [Fact]
    public void UnderFiveSecondsLeftTheOverlayPulsesAndTheWarningSounds()
    {
        Level l = Level(1);
        l.state.levelTime = 6;
        AudioSource warning = Sound("CloseToDeath");
        warning.loop = true;
        Add<FaderCloseToDeath>(Make("Fader"), f => { f.timeCounter = l.timer.gameObject; f.closeToDeathSFX = warning; });
        // With 6 seconds on the clock, 5.1 remain after 0.9 seconds and the warning is silent;
        // after 1.2 seconds 4.8 remain, so the overlay alpha must change between samples and the
        // looping warning must be playing.
        Run(0.9f);
        Assert.False(warning.isPlaying);
        Run(0.3f);
        float alpha = GUI.color.a;
        Run(0.2f);
        Assert.NotEqual(alpha, GUI.color.a);
        Assert.True(warning.isPlaying);
        Trigger(l.pivot, Thing("Bonus"));
        // A bonus is expected to stop the warning within a single step.
        Step();
        Assert.False(warning.isPlaying);
    }

    [Fact]
    public void RestartLoadsTheLevel()
    {
        Level l = Level(3);
        GameObject button = Make("Restart");
        Add<RestartLevelTrigger>(button, r => r.perLevelState = l.state.gameObject);
        Step();
        button.SendMessage("CallLevel");
        // Application.LoadLevel only records the level, which takes effect at the end of the
        // frame, so one more step is needed before the loaded name can be read.
        Step();
        Assert.Equal("Level_3", Application.loadedLevelName);
        Assert.Equal(3, level.state.currentLevel);
    }
}
