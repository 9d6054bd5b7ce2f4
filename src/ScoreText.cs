/*
 * Adds time-based points to a score each frame and shows them, then saves the score for the level
 * when the character enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreText : MonoBehaviour
{
    public SpriteText scoreText;
    public GameObject character;
    public float score;
    private Vector3 oldPos;
    private float timeSpeedMult = 5f;
    private int timeTrigger;
    public GameObject triggerFinish;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        GP_CharacterController script = null;
        script = (this.character.GetComponent(typeof(GP_CharacterController)) as GP_CharacterController);
        float scoreFreeze = script.scoreFreeze;
        // runSpeed / runSpeed is 1 for any nonzero speed, so the rate equals scoreFreeze. A zero
        // speed is set to 0 below.
        float scoreRate = script.runSpeed / script.runSpeed * scoreFreeze;
        float timeStep = Time.deltaTime / this.timeSpeedMult;
        // Points accrue at 200 per second of scaled time. At 60 FPS one frame gives about 3.33,
        // which is rounded to 3 before it is added.
        float points = timeStep * 1000;
        // timeTrigger stays 0 for the first two seconds after load, so no points are added then.
        if (!(Time.timeSinceLevelLoad <= 2))
        {
            this.timeTrigger = 1;
        }
        if (script.runSpeed == 0)
        {
            scoreRate = 0;
        }
        this.score += Mathf.Round(points * scoreRate * this.timeTrigger);
        this.scoreText.Text = this.score.ToString();
        // Red while scoring is frozen, cyan otherwise.
        if (scoreFreeze == 0)
        {
            this.scoreText.SetColor(new Color(1f, 0f, 0f));
        }
        else
        {
            this.scoreText.SetColor(new Color(0f, 1f, 1f));
        }
    }
    
    public virtual void OnTriggerEnter( Collider other)
    {
        if (other.tag == "Character")
        {
            // The score is stored under the running level's key, such as Level3_restTimeScore.
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("currentLevelIndex") + "_restTimeScore", ( int) this.score);
        }
    }
    public virtual void Main()
    {
    }
}
