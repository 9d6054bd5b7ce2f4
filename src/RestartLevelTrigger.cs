/*
 * When CallLevel is invoked, reloads the current level's scene, named Level_ plus the number from
 * the linked PerLevelState. The number is read again on each call.
 */
using System;
using UnityEngine;

[Serializable]
public class RestartLevelTrigger : MonoBehaviour
{
    private int currentLevelIndex;
    private string currentLevel;
    public GameObject perLevelState;
    
    public virtual void CallLevel()
    {
        PerLevelState script = null;
        script = (this.perLevelState.GetComponent(typeof(PerLevelState)) as PerLevelState);
        this.currentLevelIndex = script.currentLevel;
        this.currentLevel = "Level_" + this.currentLevelIndex;
        Application.LoadLevel(this.currentLevel);
    }
    public virtual void Main()
    {
    }
}
