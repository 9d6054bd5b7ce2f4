/*
 * Moves a runner forward each frame and turns single-touch swipes into jumps, slides and switches
 * between three walls, pointing world gravity at the current wall. Update collects swipe requests,
 * acts on each only when its PlayerPrefs flag is 1 and the runner can still animate, sets
 * Physics.gravity from currentWall, starts a timeout death when the TimeCounter reaches zero,
 * advances the power-up timers, then calls Run. OnTriggerEnter changes, by tag, the state Update
 * and Run read: deaths, power-up timers and flags, pickup counts, tutorial unlocks and the results
 * saved at the finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GP_CharacterController_COPY : MonoBehaviour
{
    private CharacterController characterCtrl;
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
    public float nitroTime;
    public float timeStopperTime;
    public float ghostRunnerTime;
    public float bonusMagnetTime;
    private GameObject clonedNitroFX;
    public AudioSource jumpSFX;
    public AudioSource slideSFX;
    public AudioSource staticDeathSFX;
    public AudioSource timeDeathSFX;
    public AudioSource wallJumpSFX;
    private bool deathPlayedSFX;
    private bool timedeathPlayedSFX;
    public float runSpeed;
    public float boostSpeed;
    public float deathSpeed;
    /// <summary>
    /// Subtracted from deathSpeed on every frame of a timeout death, not scaled by time: with
    /// deathSpeed 2 and the default 0.5 the speed reaches 0 after four frames.
    /// </summary>
    public float deathSpeedNegRate = 0.5f;
    /// <summary>
    /// Recomputed at the top of every Update as runSpeed + boostSpeed, so a value written from
    /// outside lasts one frame at most.
    /// </summary>
    public float currentSpeed;
    private bool canAnimate = true;
    /// <summary>
    /// 0 while alive, 1 once any death starts; only Start sets it back to 0, so a death holds for
    /// the rest of the scene and blocks a second death sequence.
    /// </summary>
    public int deathTrigger;
    /// <summary>
    /// Counts Death obstacles passed by sliding or while ghost running; saved to PlayerPrefs at the
    /// finish.
    /// </summary>
    public int yellowBoxTriggerCountReal;
    public int bonusObjectCount;
    public int redLineCount;
    public float scoreFreeze = 1;
    /// <summary>
    /// Wall the runner is on, -1, 0 or 1; the swipe handling never moves it past either end, and
    /// each frame maps it to a gravity direction.
    /// </summary>
    public int currentWall;
    public GameObject timeCounter;
    private float timeCounterValue;
    private float rate;
    private float step;
    private float rotateTime;
    private float rotateAmount;
    public GameObject perLevelState;
    private int currentLevelIndex;
    public string scoreMenuLevel;
    /// <summary>
    /// Cleared by deaths, Distance and time stopper pickups; set again only when a time stopper
    /// expires.
    /// </summary>
    public bool timeOnOffTrigger = true;
    public AudioSource counterSFX;
    private string currentLevelYellowBoxCount;
    private string currentLevelBonusCount;
    private string currentLevelRestTimeValue;
    /// <summary>
    /// Copies of the GravityOn, JumpOn and SlideOn PlayerPrefs flags, reread every frame; a value
    /// of 1 unlocks wall switching, jumping and sliding, and the Tutorial_1 to Tutorial_3 triggers
    /// write those 1s.
    /// </summary>
    private int gravityOn;
    private int jumpOn;
    private int slideOn;
    /// <summary>
    /// Each power-up has a time, a rate and a private multiplier: the rate grows by deltaTime times
    /// the multiplier, which is 1 from pickup until the rate reaches the time and 0 otherwise.
    /// </summary>
    public float nitroRate;
    private float nitroRateMult;
    public float timeStopperRate;
    private float timeStopperRateMult;
    public float ghostRunnerRate;
    private float ghostRunnerRateMult;
    public bool ghostRunnerActive;
    public float bonusMagnetRate;
    private float bonusMagnetRateMult;
    public bool bonusMagnetActive;
    /// <summary>
    /// Pending swipe requests, set in the touch loop and cleared in the same Update once acted on.
    /// </summary>
    private bool toYPositive;
    private bool toYNegative;
    private bool toRight1;
    private bool toLeft1;
    private bool toRight2;
    private bool toLeft2;
    /// <summary>
    /// Jumps and slides made during the current touch, reset to 0 when it ends; the State copies
    /// hold their values from touch start, so after one jump or slide any further movement that way
    /// in the same touch is ignored.
    /// </summary>
    private int isUp;
    private int isDown;
    private int isUpState;
    private int isDownState;
    private float startTime;
    private Vector2 posStart;
    private float maxTime;
    /// <summary>
    /// Wall at touch start; a horizontal swipe counts only while currentWall still equals it, so
    /// one touch switches walls at most once.
    /// </summary>
    private int startWall;
    private Vector2 arrayedDeltaPosition;
    /// <summary>
    /// Delta positions of the current touch's Moved events, cleared when it ends; only the first
    /// entry is read, so the first movement fixes the swipe direction.
    /// </summary>
    private System.Collections.Generic.List<Vector2> listArray = new System.Collections.Generic.List<Vector2>();

    /// <summary>
    /// Awake runs before Start, so with TutorialsDisable at 1 the pivot sits at z 0 before the
    /// first frame.
    /// </summary>
    public virtual void Awake()
    {
        if (PlayerPrefs.GetInt("TutorialsDisable") == 1)
        {
            Vector3 position = characterPivot.transform.position;
            position.z = 0;
            characterPivot.transform.position = position;
        }
    }

    /// <summary>
    /// Prepares a fresh run: normal time, no death, and the level index the finish uses in its
    /// keys. Run, jump and slide play once so Update can see them end; the two death clips clamp on
    /// their last frame and keep playing, so Update never swaps them back to run.
    /// </summary>
    public virtual void Start()
    {
        Time.timeScale = 1;
        deathTrigger = 0;
        deathPlayedSFX = false;
        PerLevelState perLevel = null;
        perLevel = (PerLevelState) this.perLevelState.GetComponent(typeof(PerLevelState));
        currentLevelIndex = perLevel.currentLevel;
        character.animation.wrapMode = WrapMode.Once;
        character.animation["run"].wrapMode = WrapMode.Once;
        character.animation["jump"].wrapMode = WrapMode.Once;
        character.animation["slide"].wrapMode = WrapMode.Once;
        character.animation["death"].wrapMode = WrapMode.ClampForever;
        character.animation["timedeath"].wrapMode = WrapMode.ClampForever;
        characterCtrl = (CharacterController) GetComponent(typeof(CharacterController));
    }

    public virtual void Update()
    {
        // When the last once-mode clip has ended, run restarts and the time scale goes back to 1.
        if (!character.animation.isPlaying)
        {
            character.animation.Play("run");
            Time.timeScale = 1;
        }
        currentSpeed = runSpeed + boostSpeed;
        gravityOn = PlayerPrefs.GetInt("GravityOn");
        jumpOn = PlayerPrefs.GetInt("JumpOn");
        slideOn = PlayerPrefs.GetInt("SlideOn");
        // Swipes need exactly one finger; with two or more down, no new requests are made this
        // frame.
        if (Input.touchCount == 1)
        {
            // With one touch the loop runs once, so touch and GetTouch(0) are the same finger.
            foreach (Touch touch in Input.touches)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    posStart = touch.position;
                    startTime = Time.time;
                    startWall = currentWall;
                    isUpState = isUp;
                    isDownState = isDown;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // The swipe window is twenty times the touch's last delta time, about 0.33 s
                    // after touch start at 60 fps; later movement requests nothing.
                    maxTime = touch.deltaTime * 20;
                    listArray.Add(touch.deltaPosition);
                    arrayedDeltaPosition = listArray[0];
                    // The larger axis of the first delta decides: vertical means jump or slide,
                    // horizontal means wall switch, and a delta with equal axes, such as (3, 3),
                    // matches neither.
                    if (Mathf.Abs(arrayedDeltaPosition.y) > Mathf.Abs(arrayedDeltaPosition.x))
                    {
                        if (Time.time - startTime < maxTime)
                        {
                            if (arrayedDeltaPosition.y > 0 && isUpState == isUp)
                            {
                                toYPositive = true;
                            }
                        }
                        if (Time.time - startTime < maxTime)
                        {
                            if (arrayedDeltaPosition.y < 0 && isDownState == isDown)
                            {
                                toYNegative = true;
                            }
                        }
                    }
                    if (Mathf.Abs(arrayedDeltaPosition.x) > Mathf.Abs(arrayedDeltaPosition.y))
                    {
                        if (Time.time - startTime < maxTime)
                        {
                            if (arrayedDeltaPosition.x > 0 && startWall == currentWall)
                            {
                                toRight1 = true;
                                toRight2 = false;
                            }
                        }
                        if (Time.time - startTime < maxTime)
                        {
                            if (arrayedDeltaPosition.x > 0 && startWall == currentWall)
                            {
                                toRight2 = true;
                            }
                        }
                        if (Time.time - startTime < maxTime)
                        {
                            if (arrayedDeltaPosition.x < 0 && startWall == currentWall)
                            {
                                toLeft1 = true;
                                toLeft2 = false;
                            }
                        }
                        if (Time.time - startTime < maxTime)
                        {
                            if (arrayedDeltaPosition.x < 0 && startWall == currentWall)
                            {
                                toLeft2 = true;
                            }
                        }
                    }
                }
                // Ending the touch resets its history and counts so the next touch can jump, slide
                // or switch again.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    listArray.Clear();
                    isUp = 0;
                    isDown = 0;
                }
            }
        }
        // While the move is unlocked, the request is cleared even when canAnimate is false, so a
        // swipe made during a death is dropped rather than kept.
        if (jumpOn == 1)
        {
            if (toYPositive)
            {
                if (canAnimate)
                {
                    isUp++;
                    jumpSFX.Play();
                    if (character.animation.IsPlaying("leftjump") || character.animation.IsPlaying("rightjump"))
                    {
                        character.animation.CrossFadeQueued("jump", 0.2f, QueueMode.PlayNow);
                    }
                    else
                    {
                        character.animation.CrossFadeQueued("jump", 0.2f, QueueMode.PlayNow);
                    }
                }
                toYPositive = false;
            }
        }
        if (slideOn == 1)
        {
            if (toYNegative)
            {
                if (canAnimate)
                {
                    isDown++;
                    slideSFX.Play();
                    // Sliding out of a jump clip fades over 0.3 s instead of 0.2.
                    if (character.animation.IsPlaying("leftjump") || character.animation.IsPlaying("rightjump") || character.animation.IsPlaying("jump"))
                    {
                        character.animation.CrossFadeQueued("slide", 0.3f, QueueMode.PlayNow);
                        slideSFX.Play();
                    }
                    else
                    {
                        character.animation.CrossFadeQueued("slide", 0.2f, QueueMode.PlayNow);
                    }
                }
                toYNegative = false;
            }
        }
        if (gravityOn == 1)
        {
            if (toRight1 || toRight2)
            {
                if (canAnimate)
                {
                    wallJumpSFX.Play();
                    // Walls are limited to -1, 0 and 1; a swipe past the edge plays the sound and
                    // is dropped.
                    if (currentWall != 1)
                    {
                        character.animation.CrossFadeQueued("rightjump", 0.3f, QueueMode.PlayNow);
                        // Turns this object -90 degrees about Vector3.back over one second,
                        // together with the wall index moving from 0 to 1 or from -1 to 0.
                        StartCoroutine_Auto(RotateObject(character.transform.position, Vector3.back, -90, 1));
                        currentWall++;
                        toRight1 = false;
                        toRight2 = false;
                    }
                    else
                    {
                        toRight1 = false;
                        toRight2 = false;
                    }
                }
            }
        }
        if (gravityOn == 1)
        {
            if (toLeft1 || toLeft2)
            {
                if (canAnimate)
                {
                    wallJumpSFX.Play();
                    if (currentWall != -1)
                    {
                        character.animation.CrossFadeQueued("leftjump", 0.3f, QueueMode.PlayNow);
                        StartCoroutine_Auto(RotateObject(character.transform.position, Vector3.back, 90, 1));
                        currentWall--;
                        toLeft1 = false;
                        toLeft2 = false;
                    }
                    else
                    {
                        toLeft1 = false;
                        toLeft2 = false;
                    }
                }
            }
        }
        // Gravity has magnitude 10 toward the current wall: wall 1, reached by swiping right,
        // pulls along +x, wall 0 along -y, wall -1 along -x.
        if (currentWall == 1)
        {
            Physics.gravity = new Vector3(10, 0, 0);
        }
        if (currentWall == 0)
        {
            Physics.gravity = new Vector3(0, -10, 0);
        }
        if (currentWall == -1)
        {
            Physics.gravity = new Vector3(-10, 0, 0);
        }
        TimeCounter timeCount = null;
        // Remaining level time, also read by OnTriggerEnter for bonuses and the saved results.
        timeCount = (TimeCounter) this.timeCounter.GetComponent(typeof(TimeCounter));
        timeCounterValue = timeCount.levelTimerOutValue;
        // Timeout death, skipped while the collision death clip plays. The block runs again every
        // frame while the counter stays 0, so deathSpeed falls by deathSpeedNegRate per frame; a
        // value below 0.01, such as 0.3 - 0.5 = -0.2, is clamped to 0.
        if (timeCounterValue == 0 & !character.animation.IsPlaying("death"))
        {
            character.animation.CrossFade("timedeath", 0.5f);
            counterSFX.Stop();
            if (!(timedeathPlayedSFX))
            {
                timedeathPlayedSFX = true;
                timeDeathSFX.Play();
            }
            Time.timeScale = 0.7f;
            deathSpeed -= deathSpeedNegRate;
            if (!(deathSpeed >= 0.01f))
            {
                deathSpeed = 0;
            }
            canAnimate = false;
            deathTrigger = 1;
            boostSpeed = 0;
            nitroPanel.StartTransition("Dismiss Back");
            ghostRunnerPanel.StartTransition("Dismiss Back");
            bonusMagnetPanel.StartTransition("Dismiss Back");
        }
        // Plays the collision death sound once, and only when time has not run out, since a
        // timeout has its own sound.
        if (deathTrigger == 1 && !deathPlayedSFX)
        {
            deathPlayedSFX = true;
            if (timeCounterValue != 0)
            {
                staticDeathSFX.Play();
            }
        }
        // With the multiplier at 0 a timer stands still; once a pickup sets it to 1, the check
        // below fires after the set time and zeroes both rate and multiplier.
        nitroRate += Time.deltaTime * nitroRateMult;
        if (!(nitroRate < nitroTime))
        {
            nitroPanel.StartTransition("Dismiss Back");
            character.animation["run"].speed = 1;
            boostSpeed = 0;
            nitroRate = 0;
            nitroRateMult = 0;
            // On expiry the effect is detached from the root joint and stays where it was; during
            // a death it is destroyed instead, every frame.
            if (deathTrigger != 1)
            {
                clonedNitroFX.transform.parent = null;
            }
        }
        if (deathTrigger == 1)
        {
            Destroy(clonedNitroFX);
        }
        // When the time stopper ends, the score panel and the counter sound return and
        // timeOnOffTrigger is set again.
        timeStopperRate += Time.deltaTime * timeStopperRateMult;
        if (!(timeStopperRate < timeStopperTime))
        {
            timeStopperPanel.StartTransition("Dismiss Back");
            scoreTextPanel.StartTransition("Bring In Forward");
            timeStopperRate = 0;
            timeStopperRateMult = 0;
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
        // Run comes last; it sets runSpeed to deathSpeed after currentSpeed was computed, so a
        // death slows the runner from the next frame.
        Run();
    }

    /// <summary>
    /// Each tag is handled by its own if; counts, deaths and pickups read state left by the latest
    /// Update, such as timeCounterValue.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Bonus")
        {
            // Bonuses taken after time ran out don't count.
            if (!(timeCounterValue <= 0))
            {
                bonusObjectCount++;
            }
        }
        if (other.tag == "RedLine")
        {
            redLineCount++;
        }
        // Death obstacles are passed by sliding or ghost running; otherwise, outside god mode,
        // only the first death of the run starts the death sequence.
        if (other.tag == "Death")
        {
            if (character.animation.IsPlaying("slide") || ghostRunnerActive)
            {
                canAnimate = true;
                yellowBoxTriggerCountReal++;
            }
            else
            {
                if (!godMode)
                {
                    if (deathTrigger == 0)
                    {
                        // Zeroing deathSpeed and boostSpeed stops the runner through Run, the clip
                        // starts at once, panels leave, the time stopper halts and time slows to
                        // 0.7.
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
            }
        }
        // Unlike Death, sliding does not get past this; only ghost running or god mode does.
        if (other.tag == "StaticDeath")
        {
            if (!ghostRunnerActive)
            {
                if (!godMode)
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
            }
        }
        // Same sequence as StaticDeath, but with the timedeath clip.
        if (other.tag == "ElectricalDeath")
        {
            if (!ghostRunnerActive)
            {
                if (!godMode)
                {
                    if (deathTrigger == 0)
                    {
                        deathTrigger = 1;
                        canAnimate = false;
                        deathSpeed = 0;
                        boostSpeed = 0;
                        character.animation.CrossFadeQueued("timedeath", 0.1f, QueueMode.PlayNow);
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
        }
        if (other.tag == "Finish")
        {
            Application.LoadLevel(scoreMenuLevel);
            // Keys embed the level index, e.g. level 3 saves Level3_yellowBoxCount,
            // Level3_bonusCount and Level3_restTimeValue.
            currentLevelYellowBoxCount = "Level" + currentLevelIndex + "_yellowBoxCount";
            currentLevelBonusCount = "Level" + currentLevelIndex + "_bonusCount";
            currentLevelRestTimeValue = "Level" + currentLevelIndex + "_restTimeValue";
            PlayerPrefs.SetInt(currentLevelYellowBoxCount, yellowBoxTriggerCountReal);
            PlayerPrefs.SetInt(currentLevelBonusCount, bonusObjectCount);
            PlayerPrefs.SetFloat(currentLevelRestTimeValue, timeCounterValue);
        }
        if (other.tag == "Distance")
        {
            // Ends the boost and the time stopper without starting a death.
            timeOnOffTrigger = false;
            nitroPanel.StartTransition("Dismiss Back");
            timeStopperPanel.StartTransition("Dismiss Back");
            ghostRunnerPanel.StartTransition("Dismiss Back");
            timeStopperRateMult = 0;
            boostSpeed = 0;
        }
        if (other.tag == "Tutorial_1")
        {
            // Update rereads these flags every frame, so an unlock applies from the next frame
            // and, being in PlayerPrefs, is kept across runs.
            PlayerPrefs.SetInt("GravityOn", 1);
        }
        if (other.tag == "Tutorial_2")
        {
            PlayerPrefs.SetInt("JumpOn", 1);
        }
        if (other.tag == "Tutorial_3")
        {
            PlayerPrefs.SetInt("SlideOn", 1);
        }
        if (other.tag == "Nitro")
        {
            nitroPanel.StartTransition("Bring In Forward");
            // 13 is added on top of runSpeed through currentSpeed, and the run clip plays 10%
            // faster until the nitro ends.
            boostSpeed = 13;
            character.animation["run"].speed = 1.1f;
            nitroRate = 0;
            // A Nitro taken while one runs leaves the running one's effect behind, as its end does.
            if (nitroRateMult == 1 && deathTrigger != 1)
            {
                clonedNitroFX.transform.parent = null;
            }
            nitroRateMult = 1;
            // The new effect is parented to the root joint so it follows the skeleton; the timer
            // starts over from 0.
            clonedNitroFX = (GameObject) Instantiate(nitroFX, rootJoint.transform.position, rootJoint.transform.rotation);
            clonedNitroFX.transform.parent = rootJoint;
        }
        if (other.tag == "TimeStopper")
        {
            counterSFX.Stop();
            // Starts the time stopper timer and swaps the score panel for the time stopper panel
            // until it expires.
            timeStopperRateMult = 1;
            timeOnOffTrigger = false;
            timeStopperPanel.StartTransition("Bring In Forward");
            scoreTextPanel.StartTransition("Dismiss Back");
        }
        if (other.tag == "GhostRunner")
        {
            // Ghost running guards against Death, StaticDeath and ElectricalDeath until its timer
            // expires.
            ghostRunnerActive = true;
            ghostRunnerRateMult = 1;
            ghostRunnerPanel.StartTransition("Bring In Forward");
        }
        if (other.tag == "BonusMagnet")
        {
            // Update clears the flag again after bonusMagnetTime seconds.
            bonusMagnetActive = true;
            bonusMagnetRateMult = 1;
            bonusMagnetPanel.StartTransition("Bring In Forward");
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "TimeScale")
        {
            // Applied on every stay step, which overrides the reset to 1 that Update makes when no
            // clip plays.
            Time.timeScale = 0.5f;
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "TimeScale")
        {
            // Leaving restores normal time, even over the 0.7 of a death.
            Time.timeScale = 1;
        }
    }

    public virtual void Run()
    {
        if (deathTrigger == 1)
        {
            runSpeed = deathSpeed;
        }
        // Moves along the local forward axis; deltaTime follows the time scale, so slow motion
        // slows the runner: at 10 units/s and 60 fps, about 0.17 per frame.
        transform.Translate(currentSpeed * Vector3.forward * Time.deltaTime);
    }

    /// <summary>
    /// Coroutine that turns this transform by rotateAmount degrees about axis over rotateTime
    /// seconds, eased by smoothstep; each frame turns by the growth in eased progress, so the steps
    /// add up to rotateAmount.
    /// </summary>
    public virtual IEnumerator RotateObject(Vector3 point, Vector3 axis, float rotateAmount, float rotateTime)
    {
        float step = 0;
        float rate = 1 / rotateTime;
        float smoothStep = 0;
        float lastStep = 0;
        while (step < 1)
        {
            step += Time.deltaTime * rate;
            // With rotateTime 1 at 60 fps, step is 0.5 after 30 frames, where smoothstep is also
            // 0.5, so 45 of 90 degrees are done.
            smoothStep = Mathf.SmoothStep(0, 1, step);
            transform.Rotate(axis, rotateAmount * (smoothStep - lastStep));
            lastStep = smoothStep;
            yield return null;
        }
        if (!(step <= 1))
        {
            transform.Rotate(axis, rotateAmount * (1 - lastStep));
        }
    }
}
