/*
 * Scrolls the renderer's main texture diagonally, both offsets equal to Time.time times
 * scrollSpeed, which defaults to 0.5.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BonusFeaturesShellOffsetTexture : MonoBehaviour
{
    public float scrollSpeed;

    public BonusFeaturesShellOffsetTexture()
    {
        scrollSpeed = 0.5f;
    }

    public virtual void Update()
    {
        float offset = Time.time * scrollSpeed;
        renderer.material.mainTextureOffset = new Vector2(offset, offset);
    }
}
