/*
 * Button handlers that open the Facebook and Twitter profile pages in the system browser.
 */
using System;
using UnityEngine;

[Serializable]
public class FaceBookWebLink : MonoBehaviour
{
	public virtual void CallFacebook()
	{
		Application.OpenURL("http://www.facebook.com/ralrotix");
	}

	public virtual void CallTwitter()
	{
		Application.OpenURL("https://twitter.com/ralrotix");
	}
}
