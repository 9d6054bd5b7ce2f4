/*
 * Shared base for the scene tests. Run turns seconds into a count of fixed Steps, Z reads how far
 * the runner has gone, and Clones lists spawned copies by tag. Tests run one at a time because
 * they share the static engine state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine with the example's scenes registered.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Run(float seconds, Level l = null)
    {
        // Seconds are rounded to whole steps of Scenes.dt, so a time under half a step runs no
        // Step at all.
        for (int i = (int)Math.Round(seconds / Scenes.dt); i > 0; i--) Scenes.Step(l);
    }

    protected static float Z(Level l) => l.pivot.transform.position.z;

    /// <summary>
    /// Only objects whose names end in (Clone) count, which leaves out the prefabs that carry the
    /// same tag.
    /// </summary>
    protected static GameObject[] Clones(string tag) => GameObject.FindGameObjectsWithTag(tag).Where(o => o.name.EndsWith("(Clone)")).ToArray();
}
