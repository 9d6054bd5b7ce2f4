/*
 * Fades in a 400-pixel texture drawn at (0, 150) once the camera stops moving along z.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FaderYouAreDeath : MonoBehaviour
{
    public Texture2D theTexture;
    public GameObject kamera;
    private float startTime;
    private float guiEnable;
    private Vector3 oldPos;

    public virtual void OnGUI()
    {
        GUI.color = Color.white;
        // Both counters grow together by deltaTime and Lerp clamps its factor to 1, so alpha is
        // 0.25 after 0.5 s of stillness and 1 at 1 s.
        float alpha = Mathf.Lerp(0, 1, startTime) * guiEnable;
        Color color = GUI.color;
        color.a = alpha;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0, 150, 400, 400), theTexture);
    }

    public virtual void Update()
    {
        Vector3 cameraMove = kamera.transform.position - oldPos;
        oldPos = kamera.transform.position;
        // A frame with z movement pauses the fade but keeps its progress.
        if (cameraMove.z == 0)
        {
            guiEnable += Time.deltaTime;
            startTime += Time.deltaTime;
        }
    }
}
