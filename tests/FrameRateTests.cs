/*
 * Checks the frame rate displays and the script that collects garbage on a frame count, capturing
 * console output where a script reports through Debug.Log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class FrameRateTests : SceneTest
{
    [Fact]
    public void FramePerSecondShowsTheRateOrSaysItNeedsAGUIText()
    {
        GameObject shown = Make("Fps");
        GUIText text = Add<GUIText>(shown);
        Add<FramePerSecond>(shown);
        FramePerSecond alone = Add<FramePerSecond>(Make("NoText"));
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Debug.Log writes to Console, so swapping Console.Out for a StringWriter captures the
        // warning from the FramePerSecond that has no GUIText; the finally puts the real output
        // back even if the run throws.
        Console.SetOut(output);
        try { Run(0.5f); }
        finally { Console.SetOut(console); }
        Assert.Equal("50.00", text.text);
        Assert.False(alone.enabled);
        Assert.Contains("needs a GUIText", output.ToString());
    }

    [Fact]
    public void ShowFpsShowsMsAndFpsEachSecond()
    {
        ShowFps fps = Add<ShowFps>(Make("ShowFps"));
        Run(1);
        // The FPS Display object is expected only after more than one second has run, and its two
        // figures agree, as 1000 / 50.98 ≈ 19.6 ms.
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "FPS Display");
        Run(0.1f);
        GameObject display = GameObject.FindGameObjectsWithTag("Untagged").Single(o => o.name == "FPS Display");
        Assert.Equal("19.6ms 50.98FPS", display.guiText.text);
        fps.enabled = false;
        // Disabling the script must destroy the display at once, which the bool conversion reports
        // as false.
        Assert.False(display);
    }

    [Fact]
    public void GarbageIsCollectedEveryThirtiethFrame()
    {
        Add<CustomGCCollect>(Make("GC"));
        int before = GC.CollectionCount(2);
        for (int i = 0; i < 60; i++) Step();
        // Sixty steps at one collection every thirtieth frame give at least two generation 2
        // collections; >= allows for collections started elsewhere.
        Assert.True(GC.CollectionCount(2) >= before + 2);
    }
}
