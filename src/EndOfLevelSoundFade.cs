/*
 * When a Character enters, fades the theme volume in nine steps of 0.1 s. Any collider that enters
 * stops the close-to-death sound first.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class EndOfLevelSoundFade : MonoBehaviour
{
    public AudioSource sceneThemeSFX;
    public AudioSource closeToDeathSFX;
    private float sceneThemeSFXValue;
    
    public virtual IEnumerator OnTriggerEnter( Collider other)
    {
        if (this.closeToDeathSFX.isPlaying)
        {
            this.closeToDeathSFX.Stop();
        }
        this.sceneThemeSFXValue = this.sceneThemeSFX.volume;
        if (other.tag == "Character")
        {
            int volumeStep = 9;
            while (volumeStep > 0)
            {
                // The volume falls from 90% to 10% of its start, so 0.8 becomes 0.72 and ends at
                // 0.08.
                this.sceneThemeSFX.volume = this.sceneThemeSFXValue * (volumeStep * 0.1f);
                yield return new WaitForSeconds(0.1f);
                volumeStep--;
            }
            // Only a final volume under 0.1 is forced to 0, so a start of 1.0 ends at 0.1.
            if (!(this.sceneThemeSFX.volume >= 0.1f))
            {
                this.sceneThemeSFX.volume = 0f;
            }
        }
    }
    public virtual void Main()
    {
    }
}
