using System;
using UnityEngine;

[Serializable]
public class PauseMenuSFX : MonoBehaviour
{
    public UIStateToggleBtn soundOnOffToggleBTN;
    public UIStateToggleBtn soundFXOnOffToggleBTN;
    private int gameSoundSavedVar;
    private int gameSoundFXSavedVar;
    
    /// <summary>
    /// Applies the saved mute flags at load: 0 means sound is on, 1 means muted. Any other value
    /// leaves both the buttons and the audio as they are.
    /// </summary>
    public virtual void Start()
    {
        this.gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
        if (this.gameSoundSavedVar == 0)
        {
            this.soundOnOffToggleBTN.SetToggleState("on");
            // Every object tagged "Sound" or "SoundFX" needs an AudioSource, because the loop uses
            // its audio without checking.
            GameObject[] array = GameObject.FindGameObjectsWithTag("Sound");
            int i = 0;
            GameObject[] array2 = array;
            for (int len = array2.Length; i < len; i++)
            {
                GameObject gameObject = array2[i];
                gameObject.audio.mute = false;
            }
        }
        if (this.gameSoundSavedVar == 1)
        {
            this.soundOnOffToggleBTN.SetToggleState("off");
            GameObject[] array3 = GameObject.FindGameObjectsWithTag("Sound");
            int j = 0;
            GameObject[] array4 = array3;
            for (int len2 = array4.Length; j < len2; j++)
            {
                GameObject gameObject2 = array4[j];
                gameObject2.audio.mute = true;
            }
        }
        this.gameSoundFXSavedVar = PlayerPrefs.GetInt("GameSoundFXMute");
        if (this.gameSoundFXSavedVar == 0)
        {
            this.soundFXOnOffToggleBTN.SetToggleState("on");
            GameObject[] array5 = GameObject.FindGameObjectsWithTag("SoundFX");
            int k = 0;
            GameObject[] array6 = array5;
            for (int len3 = array6.Length; k < len3; k++)
            {
                GameObject gameObject3 = array6[k];
                gameObject3.audio.mute = false;
            }
        }
        if (this.gameSoundFXSavedVar == 1)
        {
            this.soundFXOnOffToggleBTN.SetToggleState("off");
            GameObject[] array7 = GameObject.FindGameObjectsWithTag("SoundFX");
            int l = 0;
            GameObject[] array8 = array7;
            for (int len4 = array8.Length; l < len4; l++)
            {
                GameObject gameObject4 = array8[l];
                gameObject4.audio.mute = true;
            }
        }
    }
    
    /// <summary>
    /// Called from the toggle button. It saves the button's new state and applies it at once to
    /// every object tagged "Sound".
    /// </summary>
    public virtual void SoundTrigger()
    {
        if (this.soundOnOffToggleBTN.StateName == "on")
        {
            PlayerPrefs.SetInt("GameSoundMute", 0);
            GameObject[] array = GameObject.FindGameObjectsWithTag("Sound");
            int i = 0;
            GameObject[] array2 = array;
            for (int len = array2.Length; i < len; i++)
            {
                GameObject gameObject = array2[i];
                gameObject.audio.mute = false;
            }
        }
        if (this.soundOnOffToggleBTN.StateName == "off")
        {
            PlayerPrefs.SetInt("GameSoundMute", 1);
            GameObject[] array3 = GameObject.FindGameObjectsWithTag("Sound");
            int j = 0;
            GameObject[] array4 = array3;
            for (int len2 = array4.Length; j < len2; j++)
            {
                GameObject gameObject2 = array4[j];
                gameObject2.audio.mute = true;
            }
        }
    }
    
    /// <summary>
    /// Does the same as SoundTrigger for the "SoundFX" tag and its saved key.
    /// </summary>
    public virtual void SoundFXTrigger()
    {
        if (this.soundFXOnOffToggleBTN.StateName == "on")
        {
            PlayerPrefs.SetInt("GameSoundFXMute", 0);
            GameObject[] array = GameObject.FindGameObjectsWithTag("SoundFX");
            int i = 0;
            GameObject[] array2 = array;
            for (int len = array2.Length; i < len; i++)
            {
                GameObject gameObject = array2[i];
                gameObject.audio.mute = false;
            }
        }
        if (this.soundFXOnOffToggleBTN.StateName == "off")
        {
            PlayerPrefs.SetInt("GameSoundFXMute", 1);
            GameObject[] array3 = GameObject.FindGameObjectsWithTag("SoundFX");
            int j = 0;
            GameObject[] array4 = array3;
            for (int len2 = array4.Length; j < len2; j++)
            {
                GameObject gameObject2 = array4[j];
                gameObject2.audio.mute = true;
            }
        }
    }
    public virtual void Main()
    {
    }
}
