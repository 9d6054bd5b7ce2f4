/*
 * Checks the four power-ups and the time scale zone. Nitro raises speed to 23 for about three
 * seconds with two effects attached to the runner. TimeStopper holds the timer and moves the score
 * panel aside, and GhostRunner swaps the model's material. BonusMagnet pulls near pickups to the
 * runner, and the zone runs time at half speed while the runner stays in it.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PowerUpTests : SceneTest
{
    [Fact]
    public void NitroBoostsWithItsEffectsAttachedThenLeavesThem()
    {
        Level l = Level(1);
        // Tagging both effect prefabs FX lets Clones find the copies spawned for each Nitro.
        l.runner.nitroFX.tag = l.runner.nitroLightStreakFX.tag = "FX";
        Run(0.1f);
        Trigger(l.pivot, Thing("Nitro"));
        Run(1);
        Assert.Equal(23, l.runner.currentSpeed);
        Assert.True(l.nitroPanel.isIn);
        GameObject[] clones = Clones("FX");
        Assert.Equal(2, clones.Length);
        // The first effect hangs on the root joint and the second on the pivot, 8 units ahead of
        // the runner.
        Assert.Equal(l.rootJoint.transform, clones[0].transform.parent);
        Assert.Equal(l.pivot.transform, clones[1].transform.parent);
        Assert.Equal(8, clones[1].transform.position.z - Z(l), 1);
        Run(2.1f);
        // After about three seconds speed falls back to 10. Both effects are detached and left
        // where they are, and the streak stops emitting.
        Assert.Equal(10, l.runner.currentSpeed);
        Assert.False(l.nitroPanel.isIn);
        Assert.Null(clones[0].transform.parent);
        Assert.Null(clones[1].transform.parent);
        Assert.False(clones[1].particleEmitter.emit);
        // A Nitro taken while another runs leaves the running one's effects and runs its full time.
        Trigger(l.pivot, Thing("Nitro"));
        Run(2);
        Trigger(l.pivot, Thing("Nitro"));
        Run(2);
        Assert.Equal(23, l.runner.currentSpeed);
        clones = Clones("FX");
        // Three Nitros made six clones. The pair from the overtaken Nitro is already detached, and
        // its streak has stopped.
        Assert.Equal((6, null, null), (clones.Length, clones[2].transform.parent, clones[3].transform.parent));
        Assert.False(clones[3].particleEmitter.emit);
    }

    [Fact]
    public void TimeStopperStopsTheTimer()
    {
        Level l = Level(1);
        Run(1);
        Assert.Equal(0, l.scorePanel.transform.position.y);
        Trigger(l.pivot, Thing("TimeStopper"));
        Run(0.6f);
        float left = l.timer.levelTimerOutValue;
        Assert.True(l.timeStopperPanel.isIn);
        // During TimeStopper the score panel sits at y 300, and it is back at 0 shortly after the
        // power-up ends.
        Assert.Equal(300, l.scorePanel.transform.position.y);
        // The timer stays frozen through 2.9 seconds after the pickup and runs again by 3.1.
        Run(2.3f);
        Assert.Equal(left, l.timer.levelTimerOutValue);
        Run(0.2f);
        Assert.True(l.timer.levelTimerOutValue < left);
        Assert.False(l.timeStopperPanel.isIn);
        Run(0.6f);
        Assert.Equal(0, l.scorePanel.transform.position.y);
    }

    [Fact]
    public void GhostRunnerWearsTheGhostMaterialForItsTime()
    {
        Level l = Level(1);
        Run(0.1f);
        Assert.Equal("Normal", l.model.renderer.material.name);
        Trigger(l.pivot, Thing("GhostRunner"));
        // The ghost material is still on at 2.9 seconds and back to Normal by 3.1, together with
        // its panel.
        Run(2.9f);
        Assert.Equal("GhostRunner", l.model.renderer.material.name);
        Assert.True(l.ghostRunnerPanel.isIn);
        Run(0.2f);
        Assert.Equal("Normal", l.model.renderer.material.name);
        Assert.False(l.ghostRunnerPanel.isIn);
    }

    [Fact]
    public void BonusMagnetPullsPickupsInRange()
    {
        Level l = Level(1);
        BonusMagnet Pickup(float z, float magnetic = 1) => Add<BonusMagnet>(Thing("Bonus", z), m =>
        {
            m.characterPivot = l.pivot;
            m.character = l.model;
            m.magnetDistance = 15;
            m.magnetic = magnetic;
        });
        // The pickup at z 10 is within the range of 15 and reaches the runner within 0.2 seconds.
        // The pickup at 80 stays put.
        BonusMagnet near = Pickup(10), far = Pickup(80), slow = Pickup(40, 0.01f);
        Run(0.1f);
        Trigger(l.pivot, Thing("BonusMagnet"));
        Run(0.2f);
        Assert.True(l.bonusMagnetPanel.isIn);
        Assert.True(Vector3.Distance(near.transform.position, l.model.transform.position) < 1);
        Assert.Equal(80, far.transform.position.z);
        Run(3);
        Assert.False(l.runner.bonusMagnetActive);
        Assert.False(l.bonusMagnetPanel.isIn);
        // A pickup still on its way when the magnet runs out comes the rest of the way.
        Assert.True(Vector3.Distance(slow.transform.position, l.model.transform.position) < 1);
    }

    [Fact]
    public void TimeScaleZoneRunsTheGameAtHalfSpeed()
    {
        Level l = Level(1);
        GameObject zone = Thing("TimeScale");
        Run(0.1f);
        Trigger(l.pivot, zone, "OnTriggerStay");
        float z = Z(l);
        Step();
        // At half speed a single Step moves the runner 0.1 units.
        Assert.Equal(0.1f, Z(l) - z, 3);
        Trigger(l.pivot, zone, "OnTriggerExit");
        // Leaving the zone sets timeScale back to 1.
        Assert.Equal(1, Time.timeScale);
    }
}
