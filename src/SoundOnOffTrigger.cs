/*
 * Keeps the music and sound-effect toggles in step with the GameSoundMute and GameSoundFXMute
 * preferences, where 0 means on and 1 means off. Start restores both toggles and the music mute
 * from storage. The trigger methods are called after a toggle changes and save its new state.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundOnOffTrigger : MonoBehaviour
{
	public AudioSource gameSound;
	public UIStateToggleBtn soundOnOffToggleBTN;
	public UIStateToggleBtn soundFXOnOffToggleBTN;
	
	private int gameSoundSavedVar;
	private int gameSoundFXSavedVar;

	public virtual void Start()
	{
		// A missing key reads as 0, so sound starts on. Any other stored value leaves both the
		// toggle and the mute untouched.
		gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
		if (gameSoundSavedVar == 0)
		{
			soundOnOffToggleBTN.SetToggleState("on");
			gameSound.mute = false;
		}
		if (gameSoundSavedVar == 1)
		{
			soundOnOffToggleBTN.SetToggleState("off");
			gameSound.mute = true;
		}
		gameSoundFXSavedVar = PlayerPrefs.GetInt("GameSoundFXMute");
		if (gameSoundFXSavedVar == 0)
		{
			soundFXOnOffToggleBTN.SetToggleState("on");
		}
		if (gameSoundFXSavedVar == 1)
		{
			soundFXOnOffToggleBTN.SetToggleState("off");
		}
	}

	public virtual void SoundTrigger()
	{
		if (soundOnOffToggleBTN.StateName == "on")
		{
			PlayerPrefs.SetInt("GameSoundMute", 0);
			gameSound.mute = false;
		}
		if (soundOnOffToggleBTN.StateName == "off")
		{
			PlayerPrefs.SetInt("GameSoundMute", 1);
			gameSound.mute = true;
		}
	}

	public virtual void SoundFXTrigger()
	{
		// Only the preference is written; nothing here mutes an effect.
		if (soundFXOnOffToggleBTN.StateName == "on")
		{
			PlayerPrefs.SetInt("GameSoundFXMute", 0);
		}
		if (soundFXOnOffToggleBTN.StateName == "off")
		{
			PlayerPrefs.SetInt("GameSoundFXMute", 1);
		}
	}
}
