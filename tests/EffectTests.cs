/*
 * Checks the visual effect scripts on bare objects: texture offsets that scroll over time, laser
 * textures that scroll only while visible, glow planes and rigidbodies that switch with
 * visibility, and the sector 5 rotation and sine swing. Visibility is simulated by sending
 * OnBecameVisible and OnBecameInvisible by hand.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class EffectTests : SceneTest
{
    /// <summary>
    /// Makes an object named after the script type, adds a Renderer before the script so it has one
    /// to work on, and returns the added script.
    /// </summary>
    static T On<T>() where T : Component
    {
        GameObject o = Make(typeof(T).Name);
        Add<Renderer>(o);
        return Add<T>(o);
    }

    [Fact]
    public void TexturesScrollWithTimeTheLaserOnesOnlyWhileVisible()
    {
        Renderer shell = On<BonusFeaturesShellOffsetTexture>().renderer, plane = On<ElectricalPlaneOffsetTexture>().renderer;
        LaserScope laser = On<LaserScope>();
        LaserScope_EndOfLevel end = On<LaserScope_EndOfLevel>();
        // After one second the shell texture has scrolled to (0.5, 0.5) and the electrical plane
        // to (0, 0.5), while the two laser textures, not yet visible, stay at zero.
        Run(1);
        Assert.Equal(new Vector2(0.5f, 0.5f), shell.material.mainTextureOffset);
        Assert.Equal(new Vector2(0, 0.5f), plane.material.mainTextureOffset);
        Assert.Equal(new Vector2(), laser.renderer.sharedMaterial.mainTextureOffset);
        Assert.Equal(new Vector2(), end.renderer.material.mainTextureOffset);
        laser.gameObject.SendMessage("OnBecameVisible");
        end.gameObject.SendMessage("OnBecameVisible");
        Run(1);
        // One visible second moves the laser scope's shared material 0.2 along x. It moves the
        // end-of-level laser 0.5 on its main texture and -1 on _NoiseTex, with an x scale of 0.1.
        Assert.Equal(0.2f, laser.renderer.sharedMaterial.mainTextureOffset.x, 3);
        Assert.Equal(0.5f, end.renderer.material.mainTextureOffset.x, 3);
        Assert.Equal(-1, end.renderer.material.GetTextureOffset("_NoiseTex").x, 3);
        Assert.Equal(0.1f, end.renderer.material.mainTextureScale.x);
        laser.gameObject.SendMessage("OnBecameInvisible");
        Run(1);
        // Once invisible, the laser offset must stay at 0.2 through another second.
        Assert.Equal(0.2f, laser.renderer.sharedMaterial.mainTextureOffset.x, 3);
    }

    [Fact]
    public void GlowBodiesAndSector5PiecesFollowVisibilityAndTime()
    {
        GlowPlane glow = On<GlowPlane>();
        GameObject body = Make("Body");
        Rigidbody physics = Add<Rigidbody>(body);
        Add<RigidBodyOnVisibleTrigger>(body);
        Sector5Rotation turn = Add<Sector5Rotation>(Make("Turn"), r => r.rotSpeed = 90);
        Sector5SinLoop swing = Add<Sector5SinLoop>(Make("Swing"), s => s.distance = 2);
        Run(1);
        // The glow tint is 0.2 in every channel, and the glow script stays disabled until its
        // object becomes visible.
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 0.2f), glow.renderer.material.GetColor("_TintColor"));
        Assert.False(glow.enabled);
        glow.gameObject.SendMessage("OnBecameVisible");
        body.SendMessage("OnBecameVisible");
        Assert.True(glow.enabled);
        // A visible body must be awake and not kinematic; an invisible one must be kinematic and
        // asleep.
        Assert.False(physics.isKinematic || physics.IsSleeping());
        glow.gameObject.SendMessage("OnBecameInvisible");
        body.SendMessage("OnBecameInvisible");
        Assert.False(glow.enabled);
        Assert.True(physics.isKinematic && physics.IsSleeping());
        // At 90 degrees per second for one second the turn reaches 90 about z, and a swing of
        // distance 2 sits at 2·cos(1) ≈ 1.08 along x.
        Assert.Equal(90, turn.transform.eulerAngles.z, 2);
        Assert.Equal(2 * Mathf.Cos(1), swing.transform.localPosition.x, 3);
    }
}
