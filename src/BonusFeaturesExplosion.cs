/*
 * When a Character-tagged collider enters this trigger, spawns the explosion prefab at the
 * referenced bonus object's position and rotation, then destroys that object.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BonusFeaturesExplosion : MonoBehaviour
{
    public Transform explosionPrefab;
    public GameObject explosionBonusFeature;
    private bool canLight;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Character")
        {
            Instantiate(explosionPrefab, explosionBonusFeature.transform.position, explosionBonusFeature.transform.rotation);
            Destroy(explosionBonusFeature);
        }
    }
}
