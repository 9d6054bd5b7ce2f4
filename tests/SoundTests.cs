/*
 * Checks the runner's sound effects. Each trigger tag plays its own sound, a crash plays once and
 * not while ghosted, and box hits use two clips. A sound zone plays while the runner is inside it,
 * and the marked sound object survives a scene load.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scenes;

public class SoundTests : SceneTest
{
    [Theory]
    [InlineData("Bonus", "bonusSFX1")]
    [InlineData("Nitro", "nitroSFX")]
    [InlineData("TimeStopper", "timeStopperSFX")]
    [InlineData("GhostRunner", "ghostRunnerSFX")]
    [InlineData("BonusMagnet", "bonusMagnetSFX")]
    [InlineData("RedLine", "redLineTriggerSFX")]
    [InlineData("Distance", "endOfLevelSFX")]
    [InlineData("ElectricalDeath", "electricalDeathSFX")]
    public void EachTagPlaysItsSound(string tag, string sound)
    {
        Level l = Level(1);
        Step();
        Trigger(l.pivot, Thing(tag));
        // The sound field is looked up by name on CharacterSoundFX, so each case names the field
        // that belongs to its tag.
        Assert.True(((AudioSource)typeof(CharacterSoundFX).GetField(sound).GetValue(l.sounds)).isPlaying);
    }

    [Fact]
    public void CrashPlaysOnceAndNotInGhostMode()
    {
        Level l = Level(1);
        Step();
        Trigger(l.pivot, Thing("GhostRunner"));
        Trigger(l.pivot, Thing("StaticDeath"));
        // Under GhostRunner a StaticDeath plays no crash sound.
        Assert.Equal(0, l.sounds.crashSFX.playCount);
        Run(1.1f);
        Trigger(l.pivot, Thing("StaticDeath"));
        Trigger(l.pivot, Thing("StaticDeath"));
        // 1.1 seconds later, two hits in a row give only one crash and one last-breath sound.
        Assert.Equal(1, l.sounds.crashSFX.playCount);
        Assert.Equal(1, l.sounds.characterLastBreathSFX.playCount);
    }

    [Fact]
    public void BoxHitsAlternateTwoClips()
    {
        Level l = Level(1);
        Step();
        Trigger(l.pivot, Thing("Death"));
        Trigger(l.pivot, Thing("Death"));
        // Two box hits in a row play both clips, one play each.
        Assert.True(l.sounds.yellowBoxSFX1.isPlaying && l.sounds.yellowBoxSFX2.isPlaying);
        Assert.Equal(2, l.sounds.yellowBoxSFX1.playCount + l.sounds.yellowBoxSFX2.playCount);
    }

    [Fact]
    public void ASoundZoneLoopsWhileTheRunnerIsInside()
    {
        GameObject runner = Thing("Character"), zone = Thing("Zone");
        AudioSource hum = Add<AudioSource>(zone);
        Add<SoundTrigger>(zone);
        Step();
        Trigger(runner, zone);
        Run(2);
        Assert.True(hum.isPlaying);
        // Leaving the zone stops the sound.
        Trigger(runner, zone, "OnTriggerExit");
        Assert.False(hum.isPlaying);
    }

    [Fact]
    public void TheSoundObjectSurvivesSceneLoads()
    {
        GameObject kept = Make("SFX"), other = Make("Other");
        Add<SFX_DontDestrotOnLoad>(kept);
        Step();
        Application.LoadLevel("MainMenu");
        Step();
        // After a level load the marked object is kept and the unmarked one is gone.
        Assert.True(kept);
        Assert.False(other);
    }
}
