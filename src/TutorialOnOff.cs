/*
 * Sets the TutorialsDisable preference to 1 when an object tagged Character enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialOnOff : MonoBehaviour
{
    public virtual void OnTriggerEnter( Collider other)
    {
        if (other.tag == "Character")
        {
            PlayerPrefs.SetInt("TutorialsDisable", 1);
        }
    }
    public virtual void Main()
    {
    }
}
