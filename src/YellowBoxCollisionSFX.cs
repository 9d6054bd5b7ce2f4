/*
 * Calls Play once per contact point of each new collision, and each call on this one source
 * restarts its clip.
 */
using System;
using UnityEngine;

[Serializable]
public class YellowBoxCollisionSFX : MonoBehaviour
{
    public AudioSource boxCollisionSFX;
    
    public virtual void OnCollisionEnter( Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            this.boxCollisionSFX.Play();
        }
    }
    public virtual void Main()
    {
    }
}
