/*
 * Shows a full-screen sprite that fades in while PlayerScript reports slow or space mode, then
 * fades out, clears space-mode effects and destroys itself once invisible.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BackGroundScript : MonoBehaviour
{
	[NonSerialized]
	public static bool autoBackground;

	public exSprite bgSprite;

	public virtual void Start()
	{
		// Sized to the screen and made fully transparent, so Update can fade it in from zero.
		bgSprite = (exSprite)GetComponent("exSprite");
		bgSprite.width = Screen.width;
		bgSprite.height = Screen.height;
		Color color = bgSprite.color;
		color.a = 0;
		bgSprite.color = color;
	}

	public virtual void Update()
	{
		if (PlayerScript.slowMode || PlayerScript.SpaceMode)
		{
			// Alpha rises 0.01 per frame to a cap near 0.8, about 80 frames from zero.
			if (bgSprite.color.a < 0.8f)
			{
				Color color = bgSprite.color;
				color.a += 0.01f;
				bgSprite.color = color;
			}
		}
		else if (!PlayerScript.slowMode || !PlayerScript.SpaceMode)
		{
			Color color = bgSprite.color;
			color.a -= 0.01f;
			bgSprite.color = color;
			// Every object tagged SpaceModeEffect is destroyed on each fading frame.
			foreach (GameObject effect in GameObject.FindGameObjectsWithTag("SpaceModeEffect"))
			{
				UnityEngine.Object.Destroy(effect);
			}
			// At zero alpha the background object is removed, so it never fades back in.
			if (bgSprite.color.a <= 0)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
