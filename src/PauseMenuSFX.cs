/*
 * Keeps the music and effects mute toggles, the GameSoundMute and GameSoundFXMute preferences, and
 * the objects tagged Sound and SoundFX in step. Start pushes the saved values onto the buttons and
 * objects. SoundTrigger and SoundFXTrigger work the other way: they read a button's state and save
 * it. PauseMenuInvoke reads the same two keys.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenuSFX : MonoBehaviour
{
    public UIStateToggleBtn soundOnOffToggleBTN;
    public UIStateToggleBtn soundFXOnOffToggleBTN;
    private int gameSoundSavedVar;
    private int gameSoundFXSavedVar;
    
    public virtual void Start()
    {
        // A missing key reads as 0, so sound starts on. A saved value other than 0 or 1 leaves
        // both the button and the objects untouched.
        this.gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
        if (this.gameSoundSavedVar == 0)
        {
            this.soundOnOffToggleBTN.SetToggleState("on");
            // Only objects tagged at Start are set, and ones created later keep their own mute
            // state.
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("Sound"))
            {
                soundObject.audio.mute = false;
            }
        }
        if (this.gameSoundSavedVar == 1)
        {
            this.soundOnOffToggleBTN.SetToggleState("off");
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("Sound"))
            {
                soundObject.audio.mute = true;
            }
        }
        this.gameSoundFXSavedVar = PlayerPrefs.GetInt("GameSoundFXMute");
        if (this.gameSoundFXSavedVar == 0)
        {
            this.soundFXOnOffToggleBTN.SetToggleState("on");
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("SoundFX"))
            {
                soundObject.audio.mute = false;
            }
        }
        if (this.gameSoundFXSavedVar == 1)
        {
            this.soundFXOnOffToggleBTN.SetToggleState("off");
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("SoundFX"))
            {
                soundObject.audio.mute = true;
            }
        }
    }
    
    public virtual void SoundTrigger()
    {
        // Reads the button's current state name: "on" saves 0 and unmutes, "off" saves 1 and
        // mutes, and any other name changes nothing.
        if (this.soundOnOffToggleBTN.StateName == "on")
        {
            PlayerPrefs.SetInt("GameSoundMute", 0);
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("Sound"))
            {
                soundObject.audio.mute = false;
            }
        }
        if (this.soundOnOffToggleBTN.StateName == "off")
        {
            PlayerPrefs.SetInt("GameSoundMute", 1);
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("Sound"))
            {
                soundObject.audio.mute = true;
            }
        }
    }
    
    public virtual void SoundFXTrigger()
    {
        // Uses the same mapping as SoundTrigger, on the effects key and the SoundFX-tagged
        // objects.
        if (this.soundFXOnOffToggleBTN.StateName == "on")
        {
            PlayerPrefs.SetInt("GameSoundFXMute", 0);
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("SoundFX"))
            {
                soundObject.audio.mute = false;
            }
        }
        if (this.soundFXOnOffToggleBTN.StateName == "off")
        {
            PlayerPrefs.SetInt("GameSoundFXMute", 1);
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("SoundFX"))
            {
                soundObject.audio.mute = true;
            }
        }
    }
    public virtual void Main()
    {
    }
}
