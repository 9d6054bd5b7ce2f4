using System;
using UnityEngine;

[Serializable]
public class CustomGCCollect : MonoBehaviour
{
    public virtual void Main()
    {
        // Forces a full collection every 30th frame only when Main runs.
        if (Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
        }
    }
}
