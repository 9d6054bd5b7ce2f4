/*
 * Shows milliseconds per frame and frames per second, refreshed at most once per second of real
 * time. The text goes in a GUIText it creates on the first refresh and destroys on disable.
 * ExecuteInEditMode makes it run in the editor too.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode()]
public class ShowFps : MonoBehaviour
{
    private GUIText gui;
    private float updateInterval = 1f;
    private double lastInterval;
    private int frames;
    
    public virtual void Start()
    {
        this.lastInterval = Time.realtimeSinceStartup;
        this.frames = 0;
    }
    
    public virtual void OnDisable()
    {
        if (this.gui)
        {
            GameObject.DestroyImmediate(this.gui.gameObject);
        }
    }
    
    public virtual void Update()
    {
        this.frames++;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow <= this.lastInterval + this.updateInterval)
        {
            return;
        }
        if (!this.gui)
        {
            GameObject gameObject = new GameObject("FPS Display", new System.Type[] {typeof(GUIText), });
            // HideAndDontSave keeps the object out of the hierarchy and out of saved scenes.
            gameObject.hideFlags = HideFlags.HideAndDontSave;
            gameObject.transform.position = new Vector3(0f, 0f, 0f);
            this.gui = gameObject.guiText;
            this.gui.pixelOffset = new Vector2(50f, 200f);
        }
        // 90 frames over 1.5 s give 60 FPS and 16.7 ms. Max keeps the division finite at 0 FPS.
        float fps = (float)(this.frames / (timeNow - this.lastInterval));
        float ms = 1000f / Mathf.Max(fps, 0.00001f);
        this.gui.text = ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
        this.frames = 0;
        this.lastInterval = timeNow;
    }
    public virtual void Main()
    {
    }
}
