/*
 * Plays a falloff clip on the light every frame and destroys the explosion object once the light's
 * intensity is exactly zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Explosion : MonoBehaviour
{
    public Light explosionLight;
    public GameObject explosion;

    public virtual void Update()
    {
        explosionLight.animation.Play("LigtExplosionBoxFaloff");
        if (explosionLight.intensity == 0)
        {
            Destroy(explosion);
        }
    }
}
