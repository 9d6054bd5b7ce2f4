using System;
using UnityEngine;

[System.Serializable]
public class GlowPlane : MonoBehaviour
{
    private Vector3 pos;
    private Vector3 scale;
    public float minGlow = 0.2f;
    public Color glowColor = Color.white;
    private Material mat;

    public virtual void Start()
    {
        pos = transform.position;
        scale = transform.localScale;
        mat = renderer.material;
        // Tint is set once at start; the component stays disabled while off screen. Here 0.1 is
        // clamped up to minGlow, which is 0.2 by default.
        enabled = false;
        mat.SetColor("_TintColor", glowColor * Mathf.Clamp(0.1f, minGlow, 1));
    }

    public virtual void OnBecameVisible()
    {
        enabled = true;
    }

    public virtual void OnBecameInvisible()
    {
        enabled = false;
    }
}
