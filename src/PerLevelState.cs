/*
 * Holds per-level settings set in the inspector and publishes them to PlayerPrefs. Awake writes
 * the slide, jump and gravity switches. Start writes the level's good and excellent limits and the
 * current level index, which ScoreText uses to name its score key.
 */
using System;
using UnityEngine;

[Serializable]
public class PerLevelState : MonoBehaviour
{
    public int currentLevel;
    public int good;
    public int excellent;
    public int levelTime;
    public bool sliding;
    public bool jumping;
    public bool gravity;
    private string currentLevelGoodLimit;
    private string currentLevelExcellentLimit;
    
    public virtual void Awake()
    {
        // Levels below 4 take the three switches from the inspector, and level 4 and above always
        // turn all three on.
        if (this.currentLevel < 4)
        {
            if (this.sliding)
            {
                PlayerPrefs.SetInt("SlideOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("SlideOn", 0);
            }
            if (this.jumping)
            {
                PlayerPrefs.SetInt("JumpOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("JumpOn", 0);
            }
            if (this.gravity)
            {
                PlayerPrefs.SetInt("GravityOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("GravityOn", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("SlideOn", 1);
            PlayerPrefs.SetInt("JumpOn", 1);
            PlayerPrefs.SetInt("GravityOn", 1);
        }
    }
    
    public virtual void Start()
    {
        // Level 3 gives the keys Level3_goodLimit and Level3_excellentLimit.
        this.currentLevelGoodLimit = "Level" + this.currentLevel + "_goodLimit";
        this.currentLevelExcellentLimit = "Level" + this.currentLevel + "_excellentLimit";
        PlayerPrefs.SetInt(this.currentLevelGoodLimit, this.good);
        PlayerPrefs.SetInt(this.currentLevelExcellentLimit, this.excellent);
        PlayerPrefs.SetInt("currentLevelIndex", this.currentLevel);
    }
    public virtual void Main()
    {
    }
}
