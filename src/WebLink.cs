/*
 * Button handler that opens a fixed website address in the system browser.
 */
using System;
using UnityEngine;

[Serializable]
public class WebLink : MonoBehaviour
{
	public virtual void CallWeb()
	{
		Application.OpenURL("http://www.ralrotix.com");
	}
}
