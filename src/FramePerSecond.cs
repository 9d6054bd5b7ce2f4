/*
 * Shows the frame rate on the attached GUIText, averaging per-frame rates over each
 * updateInterval; without a GUIText, Start disables the component.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FramePerSecond : MonoBehaviour
{
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;

    public FramePerSecond()
    {
        updateInterval = 0.5f;
    }

    public virtual void Start()
    {
        if (!guiText)
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
        }
        else
        {
            timeleft = updateInterval;
        }
    }

    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds timeScale/deltaTime per frame: 30 frames of 1/60 s at scale 1 average 60.00.
        accum += Time.timeScale / Time.deltaTime;
        frames++;
        if (!(timeleft > 0))
        {
            guiText.text = (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
}
