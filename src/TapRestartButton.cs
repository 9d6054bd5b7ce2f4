/*
 * Once death animations have played for more than one second in total, brings in the restart,
 * dimming and main-menu panels once.
 */
using System;
using UnityEngine;

[Serializable]
public class TapRestartButton : MonoBehaviour
{
    public GameObject character;
    public UIPanel tapRestartPanel;
    public UIPanel panelKarartma;
    public UIPanel mainMenuButtonPanel;
    private float floatRate;
    private float t;
    private bool hasMoved;
    
    public virtual void Start()
    {
        this.hasMoved = false;
        this.t = 0;
    }
    
    public virtual void Update()
    {
        if (this.character.animation.IsPlaying("timedeath") || this.character.animation.IsPlaying("death"))
        {
            // t is not reset when the animations stop, so separate death animations add up.
            this.t += Time.deltaTime;
        }
        else
        {
            this.floatRate = 0;
        }
        if (!(this.t <= 1f) && !this.hasMoved)
        {
            // hasMoved stops the transitions from restarting on every later frame.
            this.hasMoved = true;
            this.tapRestartPanel.StartTransition("Bring In Forward");
            this.panelKarartma.StartTransition("Bring In Forward");
            this.mainMenuButtonPanel.StartTransition("Bring In Forward");
        }
    }
    public virtual void Main()
    {
    }
}
