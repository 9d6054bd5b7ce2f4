/*
 * Scrolls the renderer's main texture vertically only, its y offset equal to Time.time times
 * scrollSpeed, which defaults to 0.5.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ElectricalPlaneOffsetTexture : MonoBehaviour
{
    public float scrollSpeed;

    public ElectricalPlaneOffsetTexture()
    {
        scrollSpeed = 0.5f;
    }

    public virtual void Update()
    {
        float offset = Time.time * scrollSpeed;
        renderer.material.mainTextureOffset = new Vector2(0, offset);
    }
}
