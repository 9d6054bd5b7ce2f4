/*
 * Shows the seconds left on four timed power-ups and plays countdown beeps. Start caches the
 * character's GP_CharacterController. Each Update reads a duration and an elapsed rate for each
 * power-up from it and writes the rounded-up remainder to that power-up's SpriteText. It then runs
 * the beep checks over all four. All power-ups share one playedSFX flag, so the beeps follow
 * whichever timer reaches a threshold first.
 */
using System;
using UnityEngine;

[Serializable]
public class BonusFeaturesText : MonoBehaviour
{
    public GameObject characterPivot;
    public SpriteText nitroTimeText;
    private float nitroTimeCount;
    private float nitroCurrentTimeCount;
    private float nitroTimeTextCalc;
    private float nitroTimeTextCalcRounded;
    public SpriteText timeStopperTimeText;
    private float timeStopperTimeCount;
    private float timeStopperCurrentTimeCount;
    private float timeStopperTimeTextCalc;
    private float timeStopperTimeTextCalcRounded;
    public SpriteText ghostRunnerTimeText;
    private float ghostRunnerTimeCount;
    private float ghostRunnerCurrentTimeCount;
    private float ghostRunnerTimeTextCalc;
    private float ghostRunnerTimeTextCalcRounded;
    public SpriteText bonusMagnetTimeText;
    private float bonusMagnetTimeCount;
    private float bonusMagnetCurrentTimeCount;
    private float bonusMagnetTimeTextCalc;
    private float bonusMagnetTimeTextCalcRounded;
    private GP_CharacterController other;
    public AudioSource beepSFX;
    public AudioSource beepFinishSFX;
    /// <summary>
    /// Set by the two-second beep and cleared by the one-second beep, which pairs the two.
    /// </summary>
    private bool playedSFX;
    
    public virtual void Start()
    {
        // Update reads every timer through this reference, so Start has to run first.
        this.other = (this.characterPivot.GetComponent(typeof(GP_CharacterController)) as GP_CharacterController);
    }
    
    public virtual void Update()
    {
        this.nitroTimeCount = this.other.nitroTime;
        this.nitroCurrentTimeCount = this.other.nitroRate;
        // The remaining time is duration minus elapsed, and Ceil turns 5 - 3.2 = 1.8 into a
        // displayed 2.
        this.nitroTimeTextCalc = this.nitroTimeCount - this.nitroCurrentTimeCount;
        this.nitroTimeTextCalcRounded = Mathf.Ceil(this.nitroTimeTextCalc);
        // An elapsed value of 0 leaves the remainder equal to the full duration, and the text then
        // shows 0 instead of that duration.
        if (this.nitroTimeTextCalc == this.nitroTimeCount)
        {
            this.nitroTimeText.Text = "0";
        }
        else
        {
            this.nitroTimeText.Text = this.nitroTimeTextCalcRounded.ToString();
        }
        this.timeStopperTimeCount = this.other.timeStopperTime;
        this.timeStopperCurrentTimeCount = this.other.timeStopperRate;
        this.timeStopperTimeTextCalc = this.timeStopperTimeCount - this.timeStopperCurrentTimeCount;
        this.timeStopperTimeTextCalcRounded = Mathf.Ceil(this.timeStopperTimeTextCalc);
        if (this.timeStopperTimeTextCalc == this.timeStopperTimeCount)
        {
            this.timeStopperTimeText.Text = "0";
        }
        else
        {
            this.timeStopperTimeText.Text = this.timeStopperTimeTextCalcRounded.ToString();
        }
        this.ghostRunnerTimeCount = this.other.ghostRunnerTime;
        this.ghostRunnerCurrentTimeCount = this.other.ghostRunnerRate;
        this.ghostRunnerTimeTextCalc = this.ghostRunnerTimeCount - this.ghostRunnerCurrentTimeCount;
        this.ghostRunnerTimeTextCalcRounded = Mathf.Ceil(this.ghostRunnerTimeTextCalc);
        if (this.ghostRunnerTimeTextCalc == this.ghostRunnerTimeCount)
        {
            this.ghostRunnerTimeText.Text = "0";
        }
        else
        {
            this.ghostRunnerTimeText.Text = this.ghostRunnerTimeTextCalcRounded.ToString();
        }
        this.bonusMagnetTimeCount = this.other.bonusMagnetTime;
        this.bonusMagnetCurrentTimeCount = this.other.bonusMagnetRate;
        this.bonusMagnetTimeTextCalc = this.bonusMagnetTimeCount - this.bonusMagnetCurrentTimeCount;
        this.bonusMagnetTimeTextCalcRounded = Mathf.Ceil(this.bonusMagnetTimeTextCalc);
        if (this.bonusMagnetTimeTextCalc == this.bonusMagnetTimeCount)
        {
            this.bonusMagnetTimeText.Text = "0";
        }
        else
        {
            this.bonusMagnetTimeText.Text = this.bonusMagnetTimeTextCalcRounded.ToString();
        }
        // When any rounded remainder reaches 2, it beeps once and sets the flag, so later frames
        // still at 2 stay quiet.
        if (this.bonusMagnetTimeTextCalcRounded == 2 || this.nitroTimeTextCalcRounded == 2 || this.timeStopperTimeTextCalcRounded == 2 || this.ghostRunnerTimeTextCalcRounded == 2)
        {
            if (!this.playedSFX)
            {
                this.playedSFX = true;
                this.beepSFX.Play();
            }
        }
        // This beep needs a remainder of 1 and the flag left by the two-second beep. Clearing the
        // flag lets a later countdown beep again.
        if (this.bonusMagnetTimeTextCalcRounded == 1 || this.nitroTimeTextCalcRounded == 1 || this.timeStopperTimeTextCalcRounded == 1 || this.ghostRunnerTimeTextCalcRounded == 1)
        {
            if (this.playedSFX)
            {
                this.playedSFX = false;
                this.beepSFX.Play();
            }
        }
        // Plays the finish sound when any unrounded remainder is under 0.1 s. The last test is
        // written as not-at-least 0.1 but checks the same bound.
        if (this.bonusMagnetTimeTextCalc < 0.1f || this.nitroTimeTextCalc < 0.1f || this.timeStopperTimeTextCalc < 0.1f || !(this.ghostRunnerTimeTextCalc >= 0.1f))
        {
            if (!this.playedSFX)
            {
                this.playedSFX = true;
                this.beepFinishSFX.Play();
                // The flag is cleared at once, so this branch never leaves playedSFX set.
                this.playedSFX = false;
            }
        }
    }
    public virtual void Main()
    {
    }
}
