/*
 * Destroys its object three seconds after Start, muting its audio while the Sounds preference is
 * 1.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DestroyScript : MonoBehaviour
{
	public float objectTime;

	public virtual void Start()
	{
		objectTime = Time.time;
		if (PlayerPrefs.GetInt("Sounds") == 1)
		{
			audio.mute = true;
		}
		else
		{
			audio.mute = false;
		}
	}

	public virtual void Update()
	{
		if (Time.time - objectTime > 3f)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
