/*
 * Checks the camera scripts on a level scene through the shared scene helpers: where the follow
 * camera sits and aims, how it answers a sideways swipe, and the intro clip, depth object, blob
 * shadow and fog switching around rendering. Each test builds its objects, runs simulated time and
 * then asserts on transforms, animation state and RenderSettings.fog.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class CameraTests : SceneTest
{
    [Fact]
    public void CameraFollowsBehindTheRunnerAtItsHeightLookingAtIt()
    {
        Level l = Level(1);
        GameObject camera = Make("Camera");
        Add<CameraFollowCustom>(camera, c =>
        {
            c.target = c.targetHeight = l.pivot.transform;
            c.characterPivot = l.pivot;
            c.distance = 6;
            c.heightInput = 3;
            // Both dampings are set high, so after one second the camera is expected to sit
            // exactly where distance and height put it, which the asserts below check to three
            // decimals.
            c.heightDamping = c.rotationDamping = 100;
        });
        Run(1);
        Vector3 runner = l.pivot.transform.position;
        Assert.Equal(runner.z - 6, camera.transform.position.z, 3);
        Assert.Equal(3, camera.transform.position.y, 3);
        // The camera's forward vector and the unit vector toward the runner must coincide; a
        // distance of 0 between them means the camera looks straight at the runner.
        Vector3 view = camera.transform.rotation * Vector3.forward, toRunner = runner - camera.transform.position;
        Assert.Equal(0, Vector3.Distance(view, toRunner / toRunner.magnitude), 3);
        Swipe(100, 0);
        Run(1);
        // After a 100-unit horizontal swipe the camera height is expected to halve from the
        // heightInput of 3 to 1.5, and the view to roll to 90 degrees about z.
        Assert.Equal(1.5f, camera.transform.position.y, 3);
        Assert.Equal(90, camera.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void IntroPlaysOnceAndTheDepthObjectShadowAndFogFollow()
    {
        Level l = Level(1);
        GameObject camera = Make("Camera");
        Add<Animation>(camera).AddClip("cameraStart", 1);
        Add<CameraStartAnimation>(camera, c => c.kamera = camera);
        Add<DisableFog>(camera);
        GameObject dof = Make("DofBlack");
        Add<DofBlack>(dof, d => d.characterPivot = l.pivot.transform);
        GameObject shadow = Make("Shadow");
        shadow.transform.localPosition = new Vector3(4, 0, 5);
        Add<BlobShadowPosition>(shadow, b => b.targetPos = l.rootJoint.transform);
        RenderSettings.fog = true;
        // Half a second into the one-second cameraStart clip it is still playing; after another
        // 0.6 seconds, 1.1 in all, it must have ended.
        Run(0.5f);
        Assert.True(camera.animation.IsPlaying("cameraStart"));
        Assert.Equal(l.pivot.transform.position + new Vector3(0, 0.5f, 56), dof.transform.position);
        // The shadow keeps the x of 4 and z of 5 it was given, and only its height changes, to 1.
        Assert.Equal(new Vector3(4, 1, 5), shadow.transform.localPosition);
        Assert.True(RenderSettings.fog);
        // Fog is expected to be off only between OnPreRender and OnPostRender, which are sent by
        // hand here, and back on afterwards.
        camera.SendMessage("OnPreRender");
        Assert.False(RenderSettings.fog);
        camera.SendMessage("OnPostRender");
        Assert.True(RenderSettings.fog);
        Run(0.6f);
        Assert.False(camera.animation.isPlaying);
    }
}
