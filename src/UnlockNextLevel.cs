/*
 * Writes an unlock flag for the next level when an object tagged Character enters this trigger, so
 * level 4 sets Level5_Unlock to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class UnlockNextLevel : MonoBehaviour
{
    public GameObject perLevelStateObject;
    private int levelIndex;
    private int nextLevelIndex;
    
    public virtual void Start()
    {
        PerLevelState script = null;
        script = (perLevelStateObject.GetComponent(typeof(PerLevelState)) as PerLevelState);
        this.levelIndex = script.currentLevel;
        // Computed once in Start from the linked PerLevelState, so the trigger relies on Start
        // having run.
        this.nextLevelIndex = this.levelIndex + 1;
    }
    
    public virtual void OnTriggerEnter( Collider other)
    {
        if (other.tag == "Character")
        {
            PlayerPrefs.SetInt("Level" + this.nextLevelIndex + "_Unlock", 1);
        }
    }
    public virtual void Main()
    {
    }
}
