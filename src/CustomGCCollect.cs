using System;
using UnityEngine;

[Serializable]
public class CustomGCCollect : MonoBehaviour
{
    public virtual void Update()
    {
        // Forces a full collection every 30th frame.
        if (Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
        }
    }
}
