/*
 * Marks a sector active in PlayerPrefs when the character enters this trigger on level 5, 10, 15,
 * 20, 25 or 30. Start reads the level from the linked PerLevelState, so it must run before any
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivateSectorPanel : MonoBehaviour
{
    public bool isActive;
    public int targetSector;
    public GameObject perLevelStateObject;
    private int currentLevel;
    
    public virtual void Start()
    {
        PerLevelState script = null;
        script = (perLevelStateObject.GetComponent(typeof(PerLevelState)) as PerLevelState);
        this.currentLevel = script.currentLevel;
        // Integer division: level 10 gives sector 2, and level 30 gives sector 6.
        this.targetSector = this.currentLevel / 5;
    }
    
    public virtual void OnTriggerEnter( Collider other)
    {
        if (other.tag == "Character")
        {
            if (this.currentLevel == 5 || this.currentLevel == 10 || this.currentLevel == 15 || this.currentLevel == 20 || this.currentLevel == 25 || this.currentLevel == 30)
            {
                PlayerPrefs.SetInt("Sector" + this.targetSector + "IsActive", 1);
            }
        }
    }
    public virtual void Main()
    {
    }
}
