/*
 * Covers the end of a level. The finish trigger saves the bonus, box and remaining-time results,
 * unlocks the next level and loads the score menu. The Distance zone freezes the timer, fades to
 * black, lowers the music and plays the finish camera once. A per-level component unlocks a sector
 * for certain levels from 5 to 30.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelEndTests : SceneTest
{
    [Fact]
    public void FinishSavesTheResultsAndLoadsTheScoreMenu()
    {
        Level l = Level(1);
        Run(1);
        Trigger(l.pivot, Thing("Bonus"));
        Trigger(l.pivot, l.finish);
        Step();
        // The scene change destroys the runner. The saved counts match the one bonus taken, and
        // one second of running leaves about 29 on the saved rest time.
        Assert.Equal("ScoreMenu", Application.loadedLevelName);
        Assert.False(l.pivot);
        Assert.Equal(1, PlayerPrefs.GetInt("Level1_bonusCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1_yellowBoxCount"));
        Assert.Equal(29, PlayerPrefs.GetFloat("Level1_restTimeValue"), 1);
        // Finishing level 1 writes the unlock flag of level 2.
        Assert.Equal(1, PlayerPrefs.GetInt("Level2_Unlock"));
    }

    [Fact]
    public void DistanceStopsTheTimerFadesOutAndPlaysTheFinishCamera()
    {
        Level l = Level(1);
        GameObject distance = Thing("Distance");
        GameObject camera = Make("Camera");
        Add<Animation>(camera).AddClip("cameraFinish", 1);
        Add<CameraFinish>(l.pivot, c => c.kamera = camera);
        UIPanel fade = Panel("FadePanel", 300);
        Add<FinishFadeToBlackTrigger>(distance, f => f.fadeToBlackPanel = fade);
        AudioSource theme = Sound("Theme", "Sound");
        Add<EndOfLevelSoundFade>(distance, f => { f.sceneThemeSFX = theme; f.closeToDeathSFX = Sound("CloseToDeath"); });
        Run(1);
        Trigger(l.pivot, distance);
        // Right after entering and staying in the zone, the fade panel is in and the theme has
        // already dropped to 0.9.
        Trigger(l.pivot, distance, "OnTriggerStay");
        float left = l.timer.levelTimerOutValue;
        Assert.True(fade.isIn);
        Assert.Equal(0.9f, theme.volume, 3);
        Run(0.5f);
        // A stay half a second in starts the cameraFinish clip, set to play once.
        Trigger(l.pivot, distance, "OnTriggerStay");
        Assert.True(camera.animation.IsPlaying("cameraFinish"));
        Assert.Equal(WrapMode.Once, camera.animation["cameraFinish"].wrapMode);
        Run(0.6f);
        // The timer value read right after entering the zone has not moved 1.1 seconds later, and
        // by then the theme is down to 0.1.
        Assert.Equal(left, l.timer.levelTimerOutValue);
        Assert.Equal(0.1f, theme.volume, 3);
        Assert.False(camera.animation.isPlaying);
        Assert.Equal(1, l.sounds.endOfLevelSFX.playCount);
        // A later stay does not restart the finished clip, so the finish camera plays only once.
        Trigger(l.pivot, distance, "OnTriggerStay");
        Assert.False(camera.animation.isPlaying);
    }

    /// <summary>
    /// Level 5 sets Sector1IsActive and level 30 sets Sector6IsActive. Level 7 is expected to set
    /// no sector key at all.
    /// </summary>
    [Theory]
    [InlineData(5, "Sector1IsActive")]
    [InlineData(30, "Sector6IsActive")]
    [InlineData(7, null)]
    public void LevelsFiveToThirtyUnlockTheirSector(int level, string key)
    {
        Level l = Level(level);
        Add<ActivateSectorPanel>(l.finish, a => a.perLevelStateObject = l.state.gameObject);
        Run(0.1f);
        Trigger(l.pivot, l.finish);
        // Each of the six sector keys must exist exactly when it is the expected key, so a null
        // key demands that none of them exists.
        for (int n = 1; n <= 6; n++)
            Assert.Equal("Sector" + n + "IsActive" == key, PlayerPrefs.HasKey("Sector" + n + "IsActive"));
    }
}
