/*
 * Scrolls the shared material's texture diagonally at one fifth of scrollSpeed while any camera
 * sees the renderer; being shared, every object using that material scrolls too.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LaserScope : MonoBehaviour
{
    public float scrollSpeed;
    private bool trigger;

    public LaserScope()
    {
        scrollSpeed = 0.5f;
    }

    public virtual void OnBecameVisible()
    {
        trigger = true;
    }

    public virtual void OnBecameInvisible()
    {
        trigger = false;
    }

    public virtual void Update()
    {
        if (trigger)
        {
            float offset = Time.time / 5 * scrollSpeed;
            renderer.sharedMaterial.mainTextureOffset = new Vector2(offset, offset);
        }
    }
}
