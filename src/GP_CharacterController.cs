/*
 * Drives a three-wall runner character: each frame Update reads a single-finger swipe into
 * direction flags, turns those flags into jump, slide or wall-switch animations, points world
 * gravity at the current wall, checks for time-out death, counts down the power-up timers and
 * finally calls Run to move forward. OnTriggerEnter is where collisions change that shared state:
 * kills, pickups, score counters and the finish, which writes per-level results to PlayerPrefs.
 * deathTrigger and canAnimate are read by Update and Run, so a kill stops input and slows the
 * runner from the next frame on. RotateObject is a coroutine that turns the controller's transform
 * during a wall switch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GP_CharacterController : MonoBehaviour
{
    /// <summary>
    /// Skips the Death, StaticDeath and ElectricalDeath kills in OnTriggerEnter, but not the
    /// time-out death in Update.
    /// </summary>
    public bool godMode;
    public GameObject character;
    public GameObject characterPivot;
    public Transform rootJoint;
    public UIPanel nitroPanel;
    public UIPanel timeStopperPanel;
    public UIPanel ghostRunnerPanel;
    public UIPanel bonusMagnetPanel;
    public UIPanel scoreTextPanel;
    public GameObject nitroFX;
    public GameObject nitroLightStreakFX;
    Vector3 nitroLightStreakPos;
    public float nitroTime;
    public float timeStopperTime;
    public float ghostRunnerTime;
    public float bonusMagnetTime;
    GameObject clonedNitroFX;
    GameObject clonedNitroLightStreakFX;
    public AudioSource jumpSFX;
    public AudioSource slideSFX;
    public AudioSource staticDeathSFX;
    public AudioSource timeDeathSFX;
    public AudioSource wallJumpSFX;
    bool deathPlayedSFX;
    bool timedeathPlayedSFX;
    public float runSpeed;
    public float boostSpeed;
    public float deathSpeed;
    public float deathSpeedNegRate = 0.5f;
    public float currentSpeed;
    bool canAnimate = true;
    /// <summary>
    /// 0 while alive and 1 once dead. Every death path checks it or sets it, so only the first
    /// fatal contact does anything.
    /// </summary>
    public int deathTrigger;
    public int yellowBoxTriggerCountReal;
    public int bonusObjectCount;
    public int redLineCount;
    public float scoreFreeze = 1;
    /// <summary>
    /// Kept in -1..1 by the swipe handling. Each value picks one gravity direction in Update.
    /// </summary>
    public int currentWall;
    public GameObject timeCounter;
    float timeCounterValue;
    TimeCounter timeCountVal;
    float rate;
    float step;
    float rotateTime;
    float rotateAmount;
    public GameObject perLevelState;
    int currentLevelIndex;
    public string scoreMenuLevel;
    public bool timeOnOffTrigger = true;
    public AudioSource counterSFX;
    string currentLevelYellowBoxCount;
    string currentLevelBonusCount;
    string currentLevelRestTimeValue;
    int gravityOn;
    int jumpOn;
    int slideOn;
    public float nitroRate;
    float nitroRateMult;
    public float timeStopperRate;
    float timeStopperRateMult;
    public float ghostRunnerRate;
    float ghostRunnerRateMult;
    public bool ghostRunnerActive;
    public float bonusMagnetRate;
    float bonusMagnetRateMult;
    public bool bonusMagnetActive;
    /// <summary>
    /// Swipe flags stay set until Update acts on them or drops them, so one swipe can be carried
    /// out on a later frame.
    /// </summary>
    bool toYPositive;
    bool toYNegative;
    bool toRight1;
    bool toLeft1;
    bool toRight2;
    bool toLeft2;
    /// <summary>
    /// isUp and isDown count jumps and slides made during the current touch. The *State copies
    /// taken at touch start stop a second jump or slide within the same touch.
    /// </summary>
    int isUp;
    int isDown;
    int isUpState;
    int isDownState;
    float startTime = 0;
    Vector2 posStart = new Vector2();
    float maxTime;
    int startWall;
    Vector2 arrayedDeltaPosition;
    /// <summary>
    /// Holds the delta of every Moved event of the current touch. Only the first one decides the
    /// direction, and the list is emptied when the touch ends.
    /// </summary>
    List<Vector2> listArray = new List<Vector2>();

    public virtual void Awake()
    {
        // Puts the pivot's z at 0, so later offsets from it, such as the nitro streak spawn, are
        // measured from z 0.
        Vector3 pivotPosition = characterPivot.transform.position;
        pivotPosition.z = 0;
        characterPivot.transform.position = pivotPosition;
        timeCountVal = (TimeCounter)timeCounter.GetComponent(typeof(TimeCounter));
    }

    // Use this for initialization
    public virtual void Start()
    {
        // Time.timeScale is global and stays set across scene loads, so the 0.7 and 0.5 slow-downs
        // used elsewhere must be undone here.
        Time.timeScale = 1;
        deathTrigger = 0;
        deathPlayedSFX = false;
        PerLevelState perLevel = null;
        perLevel = (PerLevelState)perLevelState.GetComponent(typeof(PerLevelState));
        currentLevelIndex = perLevel.currentLevel;
        // With Once, run, jump and slide stop when they finish, and Update then restarts "run".
        // The two deaths use ClampForever, which holds the last frame and keeps the clip playing,
        // so "run" never comes back after death.
        character.animation.wrapMode = WrapMode.Once;
        character.animation["run"].wrapMode = WrapMode.Once;
        character.animation["jump"].wrapMode = WrapMode.Once;
        character.animation["slide"].wrapMode = WrapMode.Once;
        character.animation["death"].wrapMode = WrapMode.ClampForever;
        character.animation["timedeath"].wrapMode = WrapMode.ClampForever;
        // PlayerPrefs.GetInt returns 0 for a missing key, so each control stays off unless it was
        // stored as 1.
        gravityOn = PlayerPrefs.GetInt("GravityOn");
        jumpOn = PlayerPrefs.GetInt("JumpOn");
        slideOn = PlayerPrefs.GetInt("SlideOn");

    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Being idle means the last one-shot clip has ended. Restarting "run" here also puts
        // timeScale back to 1.
        if (!character.animation.isPlaying)
        {
            character.animation.Play("run");
            Time.timeScale = 1;
        }

        // Uses the runSpeed and boostSpeed from before this frame's changes. After death, Run
        // swaps runSpeed for deathSpeed, so the new speed takes effect one frame later.
        currentSpeed = runSpeed + boostSpeed;
        if (Input.touchCount == 1)
        {
            foreach (Touch touch in Input.touches)
            {
                // touchCount is 1, so GetTouch(0) is the same touch as the loop variable.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Records the wall and jump/slide counts at touch start. A swipe counts only
                    // while they have not changed during this touch.
                    posStart = touch.position;
                    startTime = Time.time;
                    startWall = currentWall;
                    isUpState = isUp;
                    isDownState = isDown;
                }

                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // Sets the time limit for a swipe. At 60 fps the touch delta is about 0.0167
                    // s, so maxTime is about 0.33 s, and moves after that are ignored.
                    maxTime = touch.deltaTime * 20;
                    listArray.Add(touch.deltaPosition);
                    // The direction comes from the first movement of the touch, not the latest. A
                    // swipe that starts upward stays a jump even if it bends sideways.
                    arrayedDeltaPosition = listArray[0];

                    // Taken vertical only when |y| > |x|. A diagonal with equal components, such
                    // as (5, 5), fails both this test and the horizontal one, so it does nothing.
                    if (!(Mathf.Abs(arrayedDeltaPosition.y) <= Mathf.Abs(arrayedDeltaPosition.x)))
                    {
                        if (!(Time.time - startTime >= maxTime) && !(arrayedDeltaPosition.y <= 0) && isUpState == isUp)
                            toYPositive = true;
                        if (!(Time.time - startTime >= maxTime) && !(arrayedDeltaPosition.y >= 0) && isDownState == isDown)
                            toYNegative = true;
                    }
                    if (!(Mathf.Abs(arrayedDeltaPosition.x) <= Mathf.Abs(arrayedDeltaPosition.y)))
                    {
                        if (!(Time.time - startTime >= maxTime) && !(arrayedDeltaPosition.x <= 0) && startWall == currentWall)
                        {
                            toRight1 = true;
                            toRight2 = false;
                        }
                        if (!(Time.time - startTime >= maxTime) && !(arrayedDeltaPosition.x <= 0) && startWall == currentWall)
                            toRight2 = true;
                        if (!(Time.time - startTime >= maxTime) && !(arrayedDeltaPosition.x >= 0) && startWall == currentWall)
                        {
                            toLeft1 = true;
                            toLeft2 = false;
                        }
                        if (!(Time.time - startTime >= maxTime) && !(arrayedDeltaPosition.x >= 0) && startWall == currentWall)
                            toLeft2 = true;
                    }
                    
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Resetting to 0 also lets the next touch's Began copy 0 into the *State
                    // fields, which re-arms jump and slide.
                    listArray.Clear();
                    isUp = 0;
                    isDown = 0;
                }
            }


        }
            if (jumpOn == 1 && toYPositive == true)
            {

                if (canAnimate == true)
                {
                    // Counted even if the jump below is skipped, so the same touch cannot ask
                    // again.
                    isUp++;
                  // A jump is not restarted while one is playing with the root joint at or above
                  // 1.6.
                  if(!(character.animation.IsPlaying("jump") && rootJoint.transform.localPosition.y >= 1.6f))
                    {
                        character.animation.CrossFadeQueued("jump", 0.1f, QueueMode.PlayNow);
                    jumpSFX.Play();
                    }
                }

                // Cleared whether or not the jump ran, so a swipe made during death is lost, not
                // queued.
                toYPositive = false;
            }
            if (slideOn == 1 && toYNegative == true)
            {
                if (canAnimate == true)
                {
                    isDown++;
                    slideSFX.Play();
                    // Going into a slide from any jump blends over 0.2 s instead of 0.1 s.
                    if (character.animation.IsPlaying("leftjump") || character.animation.IsPlaying("rightjump") || character.animation.IsPlaying("jump"))
                    {
                        character.animation.CrossFadeQueued("slide", 0.2f, QueueMode.PlayNow);
                        slideSFX.Play();
                    }
                    else
                        character.animation.CrossFadeQueued("slide", 0.1f, QueueMode.PlayNow);
                }

                toYNegative = false;
            }


            if (gravityOn == 1)
            {
                // Walls are limited to -1, 0 and 1. A right swipe on wall 1 or a left swipe on
                // wall -1 does nothing and is dropped.
                if (toRight1 == true || toRight2 == true)
                    if (canAnimate == true && currentWall != 1)
                    {
                        // Short of the edge, the flags are cleared only when the switch happens. A
                        // swipe made while the root joint is at or above 1.8 stays pending and is
                        // carried out on a later frame, once the joint drops below that height.
                        if (!(rootJoint.transform.localPosition.y >= 1.8f))
                        {
                            wallJumpSFX.Play();
                            character.animation.CrossFadeQueued("rightjump", 0.1f, QueueMode.PlayNow);

                            // A right switch turns -90 degrees about Vector3.back over 0.8 s, and
                            // a left switch turns +90. The counter changes at once while the turn
                            // plays out over later frames.
                            StartCoroutine(RotateObject(character.transform.position, Vector3.back, -90, 0.8f));
                            currentWall++;
                            toRight1 = false;
                            toRight2 = false;
                        }
                    }
                    else if (currentWall == 1)
                    {
                        toRight1 = false;
                        toRight2 = false;
                    }

                if (toLeft1 == true || toLeft2 == true)
                    if (canAnimate == true && currentWall != -1)
                    {
                        if (!(rootJoint.transform.localPosition.y >= 1.8f))
                        {
                            wallJumpSFX.Play();
                            character.animation.CrossFadeQueued("leftjump", 0.1f, QueueMode.PlayNow);


                            StartCoroutine(RotateObject(character.transform.position, Vector3.back, 90, 0.8f));
                            currentWall--;
                            toLeft1 = false;
                            toLeft2 = false;
                        }
                    }
                    else if (currentWall == -1)
                    {
                        toLeft1 = false;
                        toLeft2 = false;
                    }
            }
            // Gravity magnitude is always 10. Wall 1 pulls toward +x, wall 0 toward -y and wall -1
            // toward -x, matching the character's turn.
            if (currentWall == 1)
                Physics.gravity = new Vector3(10, 0, 0);

            if (currentWall == 0)
                Physics.gravity = new Vector3(0, -10, 0);

            if (currentWall == -1)
                Physics.gravity = new Vector3(-10, 0, 0);

        

        // Cached here for OnTriggerEnter, which checks it on pickups and stores it at the finish.
        timeCounterValue = timeCountVal.levelTimerOutValue;
       

        // Runs on every frame while the timer reads 0, so deathSpeed keeps falling each frame.
        // With deathSpeed 2 and a rate of 0.5 it goes 1.5, 1, 0.5, 0.
        if (timeCounterValue == 0 & !character.animation.IsPlaying("death"))
        {
            character.animation.CrossFade("timedeath", 0.5f);
            counterSFX.Stop();
            if (!timedeathPlayedSFX)
            {
                timedeathPlayedSFX = true;
                timeDeathSFX.Play();
            }
            Time.timeScale = 0.7f;
            deathSpeed -= deathSpeedNegRate;

            // Values below 0.01 become 0, so the speed never goes negative. For example, 0.3 - 0.5
            // gives 0.
            if (!(deathSpeed >= 0.01f))
                deathSpeed = 0;
            canAnimate = false;
            deathTrigger = 1;
            boostSpeed = 0;
            nitroPanel.StartTransition("Dismiss Back");
            ghostRunnerPanel.StartTransition("Dismiss Back");
            bonusMagnetPanel.StartTransition("Dismiss Back");
        }
        // The static death sound plays only for deaths that happen with time left, because a
        // time-out plays its own sound above.
        if (deathTrigger == 1 && !deathPlayedSFX)
        {
            deathPlayedSFX = true;
            if (timeCounterValue != 0)
                staticDeathSFX.Play();
        }
       
       
        // Each power-up timer grows by scaled deltaTime times a multiplier that is 0 when the
        // power-up is off and 1 when it is on. Slow-motion zones make the power-ups last longer in
        // real time.
        nitroRate += Time.deltaTime * nitroRateMult;
        // With nitroTime 5, the boost ends once 5 scaled seconds have been counted. The timer and
        // multiplier then go back to 0.
        if (!(nitroRate < nitroTime))
        {
            nitroPanel.StartTransition("Dismiss Back");
            character.animation["run"].speed = 1;
            boostSpeed = 0;
            nitroRate = 0;
            nitroRateMult = 0;
            // While alive, the nitro effects are unparented and left where they are, and the
            // streak stops emitting. After death they are handled by the block below.
            if (deathTrigger != 1)
            {

                clonedNitroFX.transform.parent = null;
               
                    clonedNitroLightStreakFX.particleEmitter.emit = false;
                    clonedNitroLightStreakFX.transform.parent = null;
                
            }
        }
        if (deathTrigger == 1)
        {
            // Runs on every frame after death. The light streak is only stopped, not destroyed.
            Destroy(clonedNitroFX);
            if (clonedNitroLightStreakFX)
                clonedNitroLightStreakFX.particleEmitter.emit = false;
        }

        timeStopperRate += Time.deltaTime * timeStopperRateMult;
        if (!(timeStopperRate < timeStopperTime))
        {
            timeStopperPanel.StartTransition("Dismiss Back");
            scoreTextPanel.StartTransition("Bring In Forward");

            timeStopperRate = 0;
            timeStopperRateMult = 0;
            // The public flag goes back to true and the counter sound resumes when the time
            // stopper ends. The pickup and the death paths set it to false.
            timeOnOffTrigger = true;
            counterSFX.Play();
        }

        ghostRunnerRate += Time.deltaTime * ghostRunnerRateMult;
        if (!(ghostRunnerRate < ghostRunnerTime))
        {
            ghostRunnerPanel.StartTransition("Dismiss Back");
            ghostRunnerRate = 0;
            ghostRunnerRateMult = 0;
            ghostRunnerActive = false;
        }

        bonusMagnetRate += Time.deltaTime * bonusMagnetRateMult;
        if (!(bonusMagnetRate < bonusMagnetTime))
        {
            bonusMagnetPanel.StartTransition("Dismiss Back");
            bonusMagnetRate = 0;
            bonusMagnetRateMult = 0;
            bonusMagnetActive = false;
        }

        Run();

    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Bonuses count only while the timer value cached by the last Update is above 0.
        if (other.tag == "Bonus" && !(timeCounterValue <= 0))
        {
            bonusObjectCount += 1;
        }
        if (other.tag == "RedLine")
        {
            redLineCount += 1;
            
        }

        if (other.tag == "Death")
        {
            // Sliding or ghost running through a Death object counts it as passed and re-enables
            // input, instead of killing.
            if (character.animation.IsPlaying("slide") || ghostRunnerActive)
            {
                canAnimate = true;
                yellowBoxTriggerCountReal += 1;
            }
            else if (!godMode)
            {
                // The guard stops a second fatal trigger from replaying the death animation or
                // resetting state.
                if (deathTrigger == 0)
                {
                    deathTrigger = 1;
                    canAnimate = false;

                    // Run copies deathSpeed into runSpeed while dead, so zeroing both speeds stops
                    // forward movement from the next frame.
                    deathSpeed = 0;
                    boostSpeed = 0;

                    character.animation.CrossFadeQueued("death", 0.1f, QueueMode.PlayNow);
                    nitroPanel.StartTransition("Dismiss Back");
                    timeStopperPanel.StartTransition("Dismiss Back");
                    timeStopperRateMult = 0;

                    ghostRunnerPanel.StartTransition("Dismiss Back");
                    bonusMagnetPanel.StartTransition("Dismiss Back");
                    timeOnOffTrigger = false;
                    counterSFX.Stop();
                    Time.timeScale = 0.7f;
                }
            }
        }

        // Unlike Death, sliding does not pass this one. Only ghost runner or godMode do.
        if (other.tag == "StaticDeath" && !ghostRunnerActive && !godMode)
        {
            if (deathTrigger == 0)
            {
                deathTrigger = 1;


                canAnimate = false;

                deathSpeed = 0;
                boostSpeed = 0;

                character.animation.CrossFadeQueued("death", 0.1f, QueueMode.PlayNow);
                nitroPanel.StartTransition("Dismiss Back");
                timeStopperPanel.StartTransition("Dismiss Back");
                timeStopperRateMult = 0;

                ghostRunnerPanel.StartTransition("Dismiss Back");
                bonusMagnetPanel.StartTransition("Dismiss Back");
                timeOnOffTrigger = false;
                counterSFX.Stop();
                Time.timeScale = 0.7f;

            }
        }
        if (other.tag == "ElectricalDeath" && !ghostRunnerActive && !godMode)
        {
            if (deathTrigger == 0)
            {
                deathTrigger = 1;


                canAnimate = false;

                deathSpeed = 0;
                boostSpeed = 0;

                character.animation.CrossFadeQueued("death", 0.1f, QueueMode.PlayNow);
                nitroPanel.StartTransition("Dismiss Back");
                timeStopperPanel.StartTransition("Dismiss Back");
                timeStopperRateMult = 0;

                ghostRunnerPanel.StartTransition("Dismiss Back");
                bonusMagnetPanel.StartTransition("Dismiss Back");
                timeOnOffTrigger = false;
                counterSFX.Stop();
                Time.timeScale = 0.7f;

            }
        }
        if (other.tag == "Finish")
        {

            // The PlayerPrefs keys are built from the level index. Level 3 gives
            // "Level3_yellowBoxCount", "Level3_bonusCount" and "Level3_restTimeValue".
            Application.LoadLevel(scoreMenuLevel);

            currentLevelYellowBoxCount = ("Level" + currentLevelIndex) +"_yellowBoxCount";
            currentLevelBonusCount = ("Level" + currentLevelIndex) +"_bonusCount";
            currentLevelRestTimeValue = ("Level" + currentLevelIndex) +"_restTimeValue";
            PlayerPrefs.SetInt(currentLevelYellowBoxCount, yellowBoxTriggerCountReal);
            PlayerPrefs.SetInt(currentLevelBonusCount, bonusObjectCount);
            PlayerPrefs.SetFloat(currentLevelRestTimeValue, timeCounterValue);


        }
        // Stops the timer and the counter sound and takes the nitro, time stopper and ghost runner
        // panels down, but unlike a death it leaves running speed and input alone.
        if (other.tag == "Distance")
        {
            counterSFX.Stop();
            timeOnOffTrigger = false;
            nitroPanel.StartTransition("Dismiss Back");
            timeStopperPanel.StartTransition("Dismiss Back");
            ghostRunnerPanel.StartTransition("Dismiss Back");
            timeStopperRateMult = 0;
            boostSpeed = 0;
        }
        // Computed on every trigger entry. It is used only by Nitro, to spawn the streak 8 units
        // ahead of the pivot on z.
        nitroLightStreakPos = characterPivot.transform.position + new Vector3(0, 0, 8);
        if (other.tag == "Nitro")
        {
            nitroPanel.StartTransition("Bring In Forward");
            // Adds 13 to currentSpeed from the next Update on. Resetting nitroRate restarts the
            // full nitroTime for a repeat pickup.
            boostSpeed = 13;
            character.animation["run"].speed = 1.1f;
            nitroRate = 0;
            // A Nitro taken while one runs leaves the running one's effects behind, as its end does.
            if (nitroRateMult == 1 && deathTrigger != 1)
            {
                clonedNitroFX.transform.parent = null;
                clonedNitroLightStreakFX.particleEmitter.emit = false;
                clonedNitroLightStreakFX.transform.parent = null;
            }
            nitroRateMult = 1;
            clonedNitroFX = (GameObject)Instantiate(nitroFX, rootJoint.transform.position, rootJoint.transform.rotation);

                clonedNitroLightStreakFX = (GameObject)Instantiate(nitroLightStreakFX, nitroLightStreakPos, characterPivot.transform.rotation);
          
            // Parenting the new effects to the root joint and the pivot makes them follow the
            // character until the boost ends.
            clonedNitroFX.transform.parent = rootJoint;

         
                clonedNitroLightStreakFX.transform.parent = characterPivot.transform;

        }
        if (other.tag == "TimeStopper")
        {
            counterSFX.Stop();
            // While the multiplier is 1, timeStopperRate counts up in Update, and the stop ends
            // once it reaches timeStopperTime.
            timeStopperRateMult = 1;
            timeOnOffTrigger = false;
            timeStopperPanel.StartTransition("Bring In Forward");
            scoreTextPanel.StartTransition("Dismiss Back");
        }
        if (other.tag == "GhostRunner")
        {
            // While true, Death, StaticDeath and ElectricalDeath contacts are not fatal, until
            // ghostRunnerTime runs out in Update.
            ghostRunnerActive = true;
            ghostRunnerRateMult = 1;
            ghostRunnerPanel.StartTransition("Bring In Forward");
        }
        if (other.tag == "BonusMagnet")
        {
            bonusMagnetActive = true;
            bonusMagnetRateMult = 1;
            bonusMagnetPanel.StartTransition("Bring In Forward");
        }
        
    }

    /// <summary>
    /// Holds half speed on every physics step inside the zone. OnTriggerExit puts it back to 1.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "TimeScale")
            Time.timeScale = 0.5f;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "TimeScale")
            Time.timeScale = 1;
    }

    public virtual void Run()
    {
        // Once dead, deathSpeed replaces runSpeed for good. It is 0 after a collision death, and
        // it falls each frame after a time-out.
        if (deathTrigger == 1)
            runSpeed = deathSpeed;
        transform.Translate(currentSpeed * Vector3.forward * Time.deltaTime);

    }

    /// <summary>
    /// Rotates this controller's own transform, not the character's, by rotateAmount degrees over
    /// rotateTime seconds of scaled time. With rotateTime 0.8, rate is 1.25, so step reaches 1
    /// after about 0.8 s.
    /// </summary>
    public virtual IEnumerator RotateObject(Vector3 point, Vector3 axis, float rotateAmount, float rotateTime)
    {
        float step = 0;
        float rate = 1.0f / rotateTime;
        float smoothStep = 0;
        float lastStep = 0;
        while (step < 1.0f)
        {
            step += Time.deltaTime * rate;
            smoothStep = Mathf.SmoothStep(0, 1.0f, step);

            // Applies only the growth of the smoothed value since the last frame, so the per-frame
            // amounts add up to rotateAmount with a slow start and a slow end.
            transform.Rotate(axis, rotateAmount * (smoothStep - lastStep));
            lastStep = smoothStep;
            // wait until next fram
            yield return null;
        }

        if (step > 1.0f)
            transform.Rotate(axis, rotateAmount * (1.0f - lastStep));
    }
}
