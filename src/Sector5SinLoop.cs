/*
 * Swings the object's local x between -distance and +distance as a cosine of time; offset shifts
 * the phase in seconds, and at speed 1 a cycle takes about 6.28 s.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Sector5SinLoop : MonoBehaviour
{
    public float speed;
    public float distance;
    public float offset;

    public Sector5SinLoop()
    {
        speed = 1f;
    }

    public virtual void Update()
    {
        float x = distance * Mathf.Cos((Time.time + offset) * speed);
        Vector3 localPosition = gameObject.transform.localPosition;
        localPosition.x = x;
        gameObject.transform.localPosition = localPosition;
    }
}
