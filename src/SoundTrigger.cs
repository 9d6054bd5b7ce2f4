/*
 * Loops the object's AudioSource while a Character-tagged collider is inside the trigger and stops
 * it when one leaves. Start stops any play-on-awake sound, and isPlay keeps a second entry from
 * restarting the clip.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SoundTrigger : MonoBehaviour
{
    private bool isPlay;

    public virtual void Start()
    {
        gameObject.audio.Stop();
        gameObject.audio.loop = false;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Character")
        {
            if (!(isPlay))
            {
                isPlay = true;
                gameObject.audio.Play();
                gameObject.audio.loop = true;
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Character")
        {
            if (isPlay)
            {
                isPlay = false;
                gameObject.audio.Stop();
                gameObject.audio.loop = false;
            }
        }
    }
}
