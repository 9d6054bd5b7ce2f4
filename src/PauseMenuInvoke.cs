/*
 * Runs the in-level pause menu and the game's time scale. Start builds the current level's scene
 * name. Each Update reads the remaining time, the death state and the pause panel's Y position,
 * and sets Time.timeScale from that position. PauseGame and ResumeGame mute or unmute tagged
 * sounds according to the saved mute preferences and move the dimming and pause panels. The other
 * methods swap to the options panel or load scenes.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenuInvoke : MonoBehaviour
{
    public UIPanel pauseMenuPanel;
    public UIPanel optionsMenuPanel;
    public UIPanel arkaKarartmaPanel;
    public GameObject characterPivot;
    public GameObject levelTimer;
    public GameObject perLevelState;
    private Vector3 panelPos;
    private float timeRate;
    private float currentTimeScale;
    private float remainingTime;
    private int currentLevel;
    private string currentLevelName;
    /// <summary>
    /// Set by PauseGame and by Update on death. ResumeGame clears it, but Update sets it again
    /// while deathTrigger is 1.
    /// </summary>
    private bool pauseLocked;
    private int isDead;
    private bool sceneThemePlayedSFX;
    private bool pauseButtonPlayedSFX;
    private bool closeToDeathTrigger;
    private int gameSoundSavedValue;
    private int gameSoundFXSavedValue;
    
    public virtual void Start()
    {
        PerLevelState script = null;
        script = (this.perLevelState.GetComponent(typeof(PerLevelState)) as PerLevelState);
        this.currentLevel = script.currentLevel;
        // Level 7 gives the scene name Level_7, which RestartLevel uses.
        this.currentLevelName = "Level_" + this.currentLevel;
    }
    
    public virtual void Update()
    {
        TimeCounter script = null;
        script = (this.levelTimer.GetComponent(typeof(TimeCounter)) as TimeCounter);
        this.remainingTime = script.levelTimerOutValue;
        this.currentTimeScale = Time.timeScale;
        this.panelPos = this.pauseMenuPanel.gameObject.transform.position;
        GP_CharacterController characterScript = null;
        characterScript = (this.characterPivot.GetComponent(typeof(GP_CharacterController)) as GP_CharacterController);
        this.isDead = characterScript.deathTrigger;
        // Exactly 580 keeps the current scale, a value strictly between 570 and 580 runs at 1, and
        // anything else pauses at 0. A panel at Y 575 gives 1, and at Y 300 it gives 0.
        if (this.panelPos.y == 580)
        {
            this.timeRate = this.currentTimeScale;
        }
        else if (!(this.panelPos.y <= 570) && !(this.panelPos.y >= 580))
        {
            this.timeRate = 1;
        }
        else
        {
            this.timeRate = 0;
        }
        // A kept scale above 1 is capped at 1 before it is applied.
        if (!(this.timeRate <= 1))
        {
            this.timeRate = 1;
        }
        Time.timeScale = this.timeRate;
        // Once the character is dead, pauseLocked stays set, so PauseGame cannot open the menu.
        if (this.isDead == 1)
        {
            this.pauseLocked = true;
        }
    }
    
    /// <summary>
    /// Mutes only the channels the player has not already muted. Nothing is muted and the menu does
    /// not open with 0.5 s or less left, or while a pause or death is active.
    /// </summary>
    public virtual void PauseGame()
    {
        // pauseLocked guards against opening the menu twice.
        if (this.remainingTime <= 0.5f || this.pauseLocked)
        {
            return;
        }
        this.gameSoundSavedValue = PlayerPrefs.GetInt("GameSoundMute");
        this.gameSoundFXSavedValue = PlayerPrefs.GetInt("GameSoundFXMute");
        if (this.gameSoundSavedValue != 1)
        {
            // Only objects that carry the tag at this moment are muted.
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("Sound"))
            {
                soundObject.audio.mute = true;
            }
        }
        if (this.gameSoundFXSavedValue != 1)
        {
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("SoundFX"))
            {
                soundObject.audio.mute = true;
            }
        }
        this.pauseLocked = true;
        this.arkaKarartmaPanel.StartTransition("Bring In Forward");
        this.pauseMenuPanel.StartTransition("Bring In Forward");
    }
    
    public virtual void ResumeGame()
    {
        this.gameSoundSavedValue = PlayerPrefs.GetInt("GameSoundMute");
        this.gameSoundFXSavedValue = PlayerPrefs.GetInt("GameSoundFXMute");
        // Sound is unmuted only for a saved value of exactly 0, while effects are unmuted for any
        // value but 1.
        if (this.gameSoundSavedValue == 0)
        {
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("Sound"))
            {
                soundObject.audio.mute = false;
            }
        }
        if (this.gameSoundFXSavedValue != 1)
        {
            foreach (GameObject soundObject in GameObject.FindGameObjectsWithTag("SoundFX"))
            {
                soundObject.audio.mute = false;
            }
        }
        this.pauseLocked = false;
        this.arkaKarartmaPanel.StartTransition("Dismiss Back");
        this.pauseMenuPanel.StartTransition("Dismiss Back");
        // Restores the scale Update last computed, and the panel's position decides it again on
        // the next frame.
        Time.timeScale = this.timeRate;
    }
    
    public virtual void RestartLevel()
    {
        // Time.timeScale persists across scene loads, so it is reset before the level reloads.
        Time.timeScale = 1;
        Application.LoadLevel(this.currentLevelName);
    }
    
    public virtual void OptionMenuBringIn()
    {
        // Options comes in forward while the pause panel leaves forward. OptionMenuDismissBack
        // reverses both with the Back transitions.
        this.optionsMenuPanel.StartTransition("Bring In Forward");
        this.pauseMenuPanel.StartTransition("Dismiss Forward");
    }
    
    public virtual void OptionMenuDismissBack()
    {
        this.optionsMenuPanel.StartTransition("Dismiss Back");
        this.pauseMenuPanel.StartTransition("Bring In Back");
    }
    
    public virtual void QuitToMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
    
    public virtual void CallMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
    public virtual void Main()
    {
    }
}
