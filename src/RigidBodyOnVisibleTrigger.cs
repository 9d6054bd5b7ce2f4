/*
 * Makes the rigidbody simulated and awake while any camera sees this object's renderer, and
 * kinematic and asleep once none does.
 */
using System;
using UnityEngine;

[Serializable]
public class RigidBodyOnVisibleTrigger : MonoBehaviour
{
    public virtual void OnBecameVisible()
    {
        this.rigidbody.isKinematic = false;
        this.rigidbody.WakeUp();
    }
    
    public virtual void OnBecameInvisible()
    {
        this.rigidbody.isKinematic = true;
        this.rigidbody.Sleep();
    }
    public virtual void Main()
    {
    }
}
