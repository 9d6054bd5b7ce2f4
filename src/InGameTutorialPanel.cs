/*
 * Shows or hides a tutorial panel when the character enters this trigger. forward brings it in and
 * backward dismisses it, and with both set both transitions start in that order.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameTutorialPanel : MonoBehaviour
{
    public UIPanel panel;
    public bool forward;
    public bool backward;
    
    public virtual void OnTriggerEnter( Collider other)
    {
        if (other.tag == "Character" && this.forward)
        {
            this.panel.StartTransition("Bring In Forward");
        }
        if (other.tag == "Character" && this.backward)
        {
            this.panel.StartTransition("Dismiss Back");
        }
    }
    public virtual void Main()
    {
    }
}
