/*
 * Keeps this object alive when later scenes are loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class SFX_DontDestrotOnLoad : MonoBehaviour
{
	public virtual void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
