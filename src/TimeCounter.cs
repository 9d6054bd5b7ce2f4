/*
 * Counts a level's time limit down and shows it as minutes, seconds and hundredths. Start reads
 * the limit from PerLevelState. Each Update pulls the bonus count, red-line count and pause state
 * from the character's GP_CharacterController and recomputes the remaining time, which
 * PauseMenuInvoke reads from levelTimerOutValue.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeCounter : MonoBehaviour
{
    public SpriteText counterMiliSeconds;
    public SpriteText counterSeconds;
    public SpriteText counterMinutes;
    public GameObject character;
    public GameObject perLevelStateObject;
    private float levelTimer;
    public float levelTimerOutValue;
    private float miliSeconds;
    private float seconds;
    private float minutes;
    private float bonusTime;
    private float bonusTimePenalty;
    private float timeRate;
    private float timeRateMinusOne;
    private float bonusTimeRate = 2f;
    private float bonusTimePenaltyRate = 2f;
    private bool timeOnOff = true;
    private float frameTime;
    
    public virtual void Start()
    {
        PerLevelState script = null;
        script = (this.perLevelStateObject.GetComponent(typeof(PerLevelState)) as PerLevelState);
        this.levelTimer = script.levelTime;
    }
    
    public virtual void Update()
    {
        this.frameTime = Time.deltaTime;
        GP_CharacterController characterScript = null;
        characterScript = (this.character.GetComponent(typeof(GP_CharacterController)) as GP_CharacterController);
        this.bonusTime = characterScript.bonusObjectCount;
        this.bonusTimePenalty = characterScript.redLineCount;
        this.timeOnOff = characterScript.timeOnOffTrigger;
        // Elapsed time grows only while timeOnOffTrigger is true. Otherwise it holds its last
        // value, which freezes the clock.
        if (this.timeOnOff)
        {
            this.timeRate += Time.deltaTime;
            this.timeRateMinusOne = this.timeRate;
        }
        else
        {
            this.timeRate = this.timeRateMinusOne;
        }
        // Each bonus adds 2 s and each red line takes away 2 s. A limit of 60 with 3 bonuses, 1
        // red line and 10 s elapsed leaves 54.
        this.levelTimerOutValue = this.levelTimer + (this.bonusTime * this.bonusTimeRate - this.bonusTimePenalty * this.bonusTimePenaltyRate) - this.timeRate;
        // Values under 0.02 show as zero.
        if (!(this.levelTimerOutValue >= 0.02f))
        {
            this.levelTimerOutValue = 0;
        }
        // 75.25 s splits into 25 hundredths, 15 seconds and 1 minute.
        this.miliSeconds = Mathf.Floor(this.levelTimerOutValue * 100 % 100);
        this.seconds = Mathf.Floor(this.levelTimerOutValue % 60);
        this.minutes = Mathf.Floor(this.levelTimerOutValue / 60);
        // Hundredths and seconds under 10 get a leading zero, and minutes are not padded.
        if (!(this.miliSeconds >= 10))
        {
            this.counterMiliSeconds.Text = "0" + this.miliSeconds;
        }
        else
        {
            this.counterMiliSeconds.Text = this.miliSeconds.ToString();
        }
        if (!(this.seconds >= 10))
        {
            this.counterSeconds.Text = "0" + this.seconds;
        }
        else
        {
            this.counterSeconds.Text = this.seconds.ToString();
        }
        this.counterMinutes.Text = this.minutes.ToString();
    }
    public virtual void Main()
    {
    }
}
