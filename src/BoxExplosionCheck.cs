/*
 * When a Character-tagged collider enters, sets the z of a particle emitter's world velocity:
 * velocityZ while the pivot plays slide, otherwise 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BoxExplosionCheck : MonoBehaviour
{
    public GameObject characterPivot;
    public ParticleEmitter boxParticleFX;
    public float velocityZ;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Character")
        {
            if (!characterPivot.animation.IsPlaying("slide"))
            {
                // Vector3 is a struct, so the velocity is read, edited and written back.
                Vector3 worldVelocity = boxParticleFX.worldVelocity;
                worldVelocity.z = 0;
                boxParticleFX.worldVelocity = worldVelocity;
            }
            else
            {
                Vector3 worldVelocity = boxParticleFX.worldVelocity;
                worldVelocity.z = velocityZ;
                boxParticleFX.worldVelocity = worldVelocity;
            }
        }
    }
}
