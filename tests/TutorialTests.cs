/*
 * Builds a tutorial runner on top of level 1 and drives it with swipes, trigger objects and timed
 * runs, checking when the controls switch on, how a second nitro treats its effect, where the run
 * starts after TutorialOnOff, and how tutorial panels move.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scenes;

public class TutorialTests : SceneTest
{
    // A level whose runner is the tutorial's, all controls off; the level's own runner stays
    // disabled, for the timer to read.
    static GP_CharacterController_COPY Tutorial(float z)
    {
        Level l = Level(1);
        l.state.sliding = l.state.jumping = l.state.gravity = false;
        l.runner.enabled = false;
        GameObject pivot = Thing("Character", z);
        GameObject model = Model(pivot);
        return Add<GP_CharacterController_COPY>(pivot, r =>
        {
            // Copies each public field of the copy from the same-named field of the level's
            // runner, so every such field must exist on GP_CharacterController; the next three
            // lines then point it at its own model and pivot.
            foreach (FieldInfo f in typeof(GP_CharacterController_COPY).GetFields())
                f.SetValue(r, typeof(GP_CharacterController).GetField(f.Name).GetValue(l.runner));
            r.character = model;
            r.characterPivot = pivot;
            r.rootJoint = model.transform;
        });
    }

    [Fact]
    public void TutorialTriggersSwitchTheControlsOn()
    {
        // Before the tutorial triggers, swipes leave the run animation playing and the runner on
        // wall 0.
        GP_CharacterController_COPY r = Tutorial(0);
        Run(0.1f);
        Swipe(0, 100);
        Swipe(100, 0);
        Assert.True(r.character.animation.IsPlaying("run"));
        Assert.Equal(0, r.currentWall);
        Trigger(r.gameObject, Thing("Tutorial_1"));
        Trigger(r.gameObject, Thing("Tutorial_2"));
        Trigger(r.gameObject, Thing("Tutorial_3"));
        // After the three tutorial triggers and a second of running, the runner must sit on wall 1
        // with gravity along +x.
        Run(1);
        Assert.Equal(1, r.currentWall);
        Assert.Equal(new Vector3(10, 0, 0), Physics.gravity);
        Swipe(0, -100);
        Assert.True(r.character.animation.IsPlaying("slide"));
        Run(1);
        Swipe(0, 100);
        Assert.True(r.character.animation.IsPlaying("jump"));
        // A right swipe on wall 1 sounds once and is dropped; the left swipe after it stays on wall 0.
        Swipe(100, 0);
        Run(1);
        Swipe(-100, 0);
        Run(1);
        Assert.Equal((0, 3), (r.currentWall, r.wallJumpSFX.playCount));
    }

    [Fact]
    public void ASecondNitroLeavesTheFirstEffectAndRunsItsFullTime()
    {
        GP_CharacterController_COPY r = Tutorial(0);
        // The tag lets Clones find the spawned effects; the first clone must end detached, the
        // second under rootJoint.
        r.nitroFX.tag = "FX";
        Run(0.1f);
        Trigger(r.gameObject, Thing("Nitro"));
        Run(2);
        Trigger(r.gameObject, Thing("Nitro"));
        Run(2);
        Assert.Equal(23, r.currentSpeed);
        GameObject[] clones = Clones("FX");
        Assert.Null(clones[0].transform.parent);
        Assert.Equal(r.rootJoint, clones[1].transform.parent);
    }

    [Theory]
    [InlineData(true, 0)]
    [InlineData(false, -50)]
    public void TutorialsDisableStartsTheRunAtZero(bool passed, float start)
    {
        GameObject end = Thing("Untagged");
        Add<TutorialOnOff>(end);
        // With passed set, a Character touches the TutorialOnOff end before the runner exists, and
        // one Step then moves the runner 0.2 from z 0 instead of from −50.
        if (passed) Trigger(Thing("Character"), end);
        GP_CharacterController_COPY r = Tutorial(-50);
        Step();
        Assert.Equal(start + 0.2f, r.transform.position.z, 2);
    }

    [Fact]
    public void TutorialPanelsComeInAndGoOutAsTheRunnerPasses()
    {
        GP_CharacterController_COPY r = Tutorial(0);
        UIPanel panel = Panel("TutorialPanel", 300);
        GameObject show = Thing("Untagged"), hide = Thing("Untagged");
        Add<InGameTutorialPanel>(show, p => { p.panel = panel; p.forward = true; });
        Add<InGameTutorialPanel>(hide, p => { p.panel = panel; p.backward = true; });
        Run(0.1f);
        Trigger(r.gameObject, show);
        Run(0.6f);
        // The panel starts at y 300; the show trigger must bring it to 0 within 0.6 s, and the
        // hide trigger must return it.
        Assert.Equal(0, panel.transform.position.y);
        Trigger(r.gameObject, hide);
        Run(0.6f);
        Assert.Equal(300, panel.transform.position.y);
    }
}
