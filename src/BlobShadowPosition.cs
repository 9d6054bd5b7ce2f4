/*
 * Each frame, copies the target's local Y into this object's local position and keeps its own
 * local X and Z.
 */
using System;
using UnityEngine;

[Serializable]
public class BlobShadowPosition : MonoBehaviour
{
    public Transform targetPos;
    
    public virtual void Update()
    {
        float targetY = this.targetPos.gameObject.transform.localPosition.y;
        Vector3 localPosition = this.gameObject.transform.localPosition;
        localPosition.y = targetY;
        this.gameObject.transform.localPosition = localPosition;
    }
    public virtual void Main()
    {
    }
}
