/*
 * Checks pickups and their effects. Touched bonuses, boxes and feature pickups spawn their effect
 * prefab where they stood and are removed, while the red line stays. Box particles get a forward
 * velocity only while sliding. An explosion removes itself once its light is out, and a box
 * collision plays its sound once per contact.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class PickupTests : SceneTest
{
    /// <summary>
    /// Finds the one spawned copy of a prefab by its tag and the (Clone) name suffix. Single throws
    /// when there are none or more than one, so each check expects exactly one copy.
    /// </summary>
    static GameObject CloneOf(Transform prefab) =>
        GameObject.FindGameObjectsWithTag(prefab.gameObject.tag).Single(o => o.name == prefab.name + "(Clone)");

    [Fact]
    public void TouchedPickupsSpawnTheirEffectWhereTheyStoodAndAreRemoved()
    {
        Level l = Level(1);
        Transform bonusFX = l.bonus.GetComponent<BonusCollect>().bonusFXPlus;
        Transform boxFX = l.box.GetComponent<BoxExplosion>().explosionPrefab;
        Transform redLineFX = l.redLine.GetComponent<RedLinePenalty>().redLinePenaltyFX;
        // The shell sits at z 110 and the feature effect prefab at -100. A clone at z 110
        // therefore shows the effect is placed at the shell, not where the prefab was.
        GameObject shell = Make("Shell", z: 110);
        BonusFeaturesExplosion feature = Add<BonusFeaturesExplosion>(l.nitro, b =>
        {
            b.explosionPrefab = Make("FeatureFX", z: -100).transform;
            b.explosionBonusFeature = shell;
        });
        // Tagging the prefabs FX lets CloneOf find their copies by tag.
        foreach (Transform fx in new[] { bonusFX, boxFX, redLineFX, feature.explosionPrefab }) fx.gameObject.tag = "FX";
        Step();
        foreach (GameObject pickup in new[] { l.bonus, l.box, l.redLine, l.nitro }) Trigger(l.pivot, pickup);
        Step();
        // The bonus, the box and the shell are destroyed, while the red line remains.
        Assert.False(l.bonus || l.box || shell);
        Assert.True(l.redLine);
        // Each effect's position shows where its pickup stood: the bonus at z 20, the box at 60
        // and the red line at 90.
        Assert.Equal(20, CloneOf(bonusFX).transform.position.z);
        Assert.Equal(60, CloneOf(boxFX).transform.position.z);
        Assert.Equal(new Vector3(0, 2, 90), CloneOf(redLineFX).transform.position);
        Assert.Equal(110, CloneOf(feature.explosionPrefab).transform.position.z);
    }

    /// <summary>
    /// The particles keep their x and y velocity. Their z becomes velocityZ, 12, when the runner
    /// slides, and 0 otherwise.
    /// </summary>
    [Theory]
    [InlineData(true, 12)]
    [InlineData(false, 0)]
    public void BoxParticlesDriftOnlyWhileSliding(bool slide, float drift)
    {
        Level l = Level(1);
        GameObject box = Thing("Death");
        ParticleEmitter particles = Add<ParticleEmitter>(Make("BoxParticles"));
        particles.worldVelocity = new Vector3(1, 2, 3);
        Add<BoxExplosionCheck>(box, b => { b.characterPivot = l.model; b.boxParticleFX = particles; b.velocityZ = 12; });
        Run(0.1f);
        if (slide) Swipe(0, -100);
        Trigger(l.pivot, box);
        Assert.Equal(new Vector3(1, 2, drift), particles.worldVelocity);
    }

    [Fact]
    public void AnExplosionIsRemovedOnceItsLightIsOut()
    {
        GameObject explosion = Make("Explosion");
        GameObject flash = Make("Light", parent: explosion);
        Add<Animation>(flash).AddClip("LigtExplosionBoxFaloff", 1);
        Add<Explosion>(explosion, e => { e.explosionLight = Add<Light>(flash); e.explosion = explosion; });
        Run(0.5f);
        Assert.True(explosion && flash.animation.isPlaying);
        // Zeroing the light's intensity ends the explosion, and the next Step destroys it together
        // with its child light.
        flash.GetComponent<Light>().intensity = 0;
        Step();
        Assert.False(explosion || flash);
    }

    [Fact]
    public void ACollisionPlaysTheBoxSound()
    {
        GameObject box = Make("Box");
        YellowBoxCollisionSFX sfx = Add<YellowBoxCollisionSFX>(box, y => y.boxCollisionSFX = Sound("BoxHit"));
        // A collision with two contact points gives two plays.
        box.SendMessage("OnCollisionEnter", new Collision { contacts = new ContactPoint[2] });
        Assert.True(sfx.boxCollisionSFX.isPlaying);
        Assert.Equal(2, sfx.boxCollisionSFX.playCount);
    }
}
