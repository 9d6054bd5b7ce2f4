/*
 * Start runs as a coroutine: it waits two scaled seconds, then loads the MainMenu scene.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class LoadingButtonInvoke : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("MainMenu");
    }
    public virtual void Main()
    {
    }
}
