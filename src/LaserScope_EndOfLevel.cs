/*
 * While visible, advances the main texture's x offset by deltaTime times aniDir times scrollSpeed,
 * scrolls _NoiseTex the opposite way from absolute time, and reapplies fixed tiling every frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LaserScope_EndOfLevel : MonoBehaviour
{
    public float scrollSpeed;
    public float noiseSize;
    private float aniDir;
    private bool trigger;

    public LaserScope_EndOfLevel()
    {
        scrollSpeed = 0.5f;
        noiseSize = 1f;
        aniDir = 1f;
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
            // The main offset builds on its last value, so after a pause while invisible it
            // resumes where it stopped; the noise offset comes from Time.time and jumps ahead.
            float offsetX = renderer.material.mainTextureOffset.x + Time.deltaTime * aniDir * scrollSpeed;
            Vector2 mainTextureOffset = renderer.material.mainTextureOffset;
            mainTextureOffset.x = offsetX;
            renderer.material.mainTextureOffset = mainTextureOffset;
            renderer.material.SetTextureOffset("_NoiseTex", new Vector2(-Time.time * aniDir * scrollSpeed, 0));
            Vector2 mainTextureScale = renderer.material.mainTextureScale;
            mainTextureScale.x = 0.1f;
            renderer.material.mainTextureScale = mainTextureScale;
            // With noiseSize 1 the noise tiles 0.1 by 1, matching the main texture's 0.1 x scale.
            renderer.material.SetTextureScale("_NoiseTex", new Vector2(0.1f * noiseSize, noiseSize));
        }
    }
}
