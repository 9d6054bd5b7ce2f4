/*
 * Spins the object about its local z axis at rotSpeed degrees per second, independent of frame
 * rate.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Sector5Rotation : MonoBehaviour
{
    public float rotSpeed;

    public Sector5Rotation()
    {
        rotSpeed = 1f;
    }

    public virtual void Update()
    {
        gameObject.transform.Rotate(Vector3.forward * Time.deltaTime * rotSpeed);
    }
}
