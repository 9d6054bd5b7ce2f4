/*
 * Starts the fade panel's "Bring In Back" transition when an object tagged Character enters this
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishFadeToBlackTrigger : MonoBehaviour
{
    public UIPanel fadeToBlackPanel;
    
    public virtual void OnTriggerEnter( Collider other)
    {
        if (other.tag == "Character")
        {
            this.fadeToBlackPanel.StartTransition("Bring In Back");
        }
    }
    public virtual void Main()
    {
    }
}
