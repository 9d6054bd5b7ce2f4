/*
 * Checks the pause menu. Pausing mutes sounds and stops time, the options panel opens and closes
 * while paused, and resuming restores speed. Pausing is refused near the end of the level or after
 * death, the menu buttons load their scenes, and the sound toggles save their flags. Pause builds
 * the menu with three panels and points it at the level's runner, timer and state objects.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PauseTests : SceneTest
{
    static PauseMenuInvoke Pause(Level l) => Add<PauseMenuInvoke>(Make("PauseMenu"), p =>
    {
        p.pauseMenuPanel = Panel("PauseMenuPanel", 580, 580, 240);
        p.optionsMenuPanel = Panel("OptionsMenuPanel", 580, 580, 240);
        p.arkaKarartmaPanel = Panel("ArkaKarartmaPanel", 580, 580, 240);
        p.characterPivot = l.pivot;
        p.levelTimer = l.timer.gameObject;
        p.perLevelState = l.state.gameObject;
    });

    [Fact]
    public void PauseStandsTheGameStillUntilResume()
    {
        Level l = Level(1);
        PauseMenuInvoke p = Pause(l);
        AudioSource theme = Sound("Theme", "Sound");
        Run(1);
        // PauseGame mutes the theme and jump sound at once. timeScale is checked only after half a
        // second, when it must be 0.
        p.gameObject.SendMessage("PauseGame");
        Assert.True(theme.mute && l.runner.jumpSFX.mute);
        Run(0.5f);
        Assert.Equal(0, Time.timeScale);
        float z = Z(l), left = l.timer.levelTimerOutValue;
        Run(1);
        // With time stopped, neither the runner's z nor the timer moves.
        Assert.Equal(z, Z(l));
        Assert.Equal(left, l.timer.levelTimerOutValue);
        p.gameObject.SendMessage("OptionMenuBringIn");
        Run(1);
        Assert.True(p.optionsMenuPanel.isIn);
        // Opening the options panel keeps the game frozen, with position, timer and timeScale
        // unchanged.
        Assert.Equal((z, left, 0f), (Z(l), l.timer.levelTimerOutValue, Time.timeScale));
        p.gameObject.SendMessage("OptionMenuDismissBack");
        Run(0.6f);
        Assert.False(p.optionsMenuPanel.isIn);
        Assert.True(p.pauseMenuPanel.isIn);
        p.gameObject.SendMessage("ResumeGame");
        Assert.False(theme.mute || l.runner.jumpSFX.mute);
        // After ResumeGame, timeScale is back to 1 within 0.6 seconds, and the runner again covers
        // about 10 units a second.
        Run(0.6f);
        Assert.Equal(1, Time.timeScale);
        z = Z(l);
        Run(1);
        Assert.Equal(z + 10, Z(l), 1);
    }

    /// <summary>
    /// A 2 second level run for 1.6 seconds leaves about 0.4 seconds, under half a second, so pause
    /// is refused. A 30 second level is refused after a death.
    /// </summary>
    [Theory]
    [InlineData(2, 1.6f, false)]
    [InlineData(30, 1, true)]
    public void NoPauseWithHalfASecondLeftOrAfterDeath(int levelTime, float run, bool dead)
    {
        Level l = Level(1);
        l.state.levelTime = levelTime;
        PauseMenuInvoke p = Pause(l);
        Run(run);
        if (dead) Trigger(l.pivot, Thing("Death"));
        Step();
        // A refused pause neither brings in the panel nor mutes the jump sound.
        p.gameObject.SendMessage("PauseGame");
        Assert.False(p.pauseMenuPanel.isIn || l.runner.jumpSFX.mute);
    }

    [Theory]
    [InlineData("RestartLevel", "Level_1")]
    [InlineData("QuitToMainMenu", "MainMenu")]
    [InlineData("CallMainMenu", "MainMenu")]
    public void MenuButtonsLoadTheirScene(string button, string scene)
    {
        Level l = Level(1);
        PauseMenuInvoke p = Pause(l);
        Step();
        // Time is stopped by hand, as a pause would, to show the buttons still load their scene
        // with timeScale at 0.
        Time.timeScale = 0;
        p.gameObject.SendMessage(button);
        Step();
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void SoundTogglesSaveTheirFlagAndMuteTheTaggedObjects()
    {
        PlayerPrefs.SetInt("GameSoundMute", 1);
        AudioSource theme = Sound("Theme", "Sound"), effect = Sound("Effect");
        PauseMenuSFX sfx = Add<PauseMenuSFX>(Make("PauseMenuSFX"), s =>
        {
            s.soundOnOffToggleBTN = Add<UIStateToggleBtn>(Make("SoundToggle"));
            s.soundFXOnOffToggleBTN = Add<UIStateToggleBtn>(Make("SoundFXToggle"));
        });
        Step();
        // At start, the saved music mute applies to the theme but not to the effect sound.
        Assert.True(theme.mute);
        Assert.Equal("off", sfx.soundOnOffToggleBTN.StateName);
        Assert.False(effect.mute);
        // Music is turned on and effects off. The theme unmutes, the effect mutes, and the flags
        // are saved as 0 and 1.
        sfx.soundOnOffToggleBTN.Tap();
        sfx.gameObject.SendMessage("SoundTrigger");
        sfx.soundFXOnOffToggleBTN.Tap();
        sfx.gameObject.SendMessage("SoundFXTrigger");
        Assert.False(theme.mute);
        Assert.True(effect.mute);
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("GameSoundMute"), PlayerPrefs.GetInt("GameSoundFXMute")));
    }
}
