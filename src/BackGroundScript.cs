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
		// Alpha starts at 0 so the backdrop fades in instead of appearing at once. Color is a
		// struct, so alpha is set on a copy and written back.
		bgSprite = (exSprite)GetComponent("exSprite");
		bgSprite.width = Screen.width;
		bgSprite.height = Screen.height;
		float num = 0;
		Color color2 = bgSprite.color;
		num = (color2.a = num);
		Color color3 = color2;
		bgSprite.color = color3;
	}

	public virtual void Update()
	{
		bool flag = true;
		if (PlayerScript.slowMode == flag || PlayerScript.SpaceMode == flag)
		{
			// Alpha rises 0.01 per frame and stops at 0.8, so from 0 the fade-in takes about 80
			// frames.
			if (!(bgSprite.color.a >= 0.8f))
			{
				float num = bgSprite.color.a + 0.01f;
				Color color2 = bgSprite.color;
				num = (color2.a = num);
				Color color3 = color2;
				bgSprite.color = color3;
			}
		}
		else if (!PlayerScript.slowMode || !PlayerScript.SpaceMode)
		{
			float num2 = bgSprite.color.a - 0.01f;
			Color color4 = bgSprite.color;
			num2 = (color4.a = num2);
			Color color5 = color4;
			bgSprite.color = color5;
			GameObject[] array = null;
			// Special-mode effects are cleared on every frame of the fade-out, not just once.
			array = GameObject.FindGameObjectsWithTag("SpaceModeEffect");
			int num3 = 0;
			GameObject[] array2 = array;
			int length = array2.Length;
			while (num3 < length)
			{
				UnityEngine.Object.Destroy(array2[num3]);
				num3++;
			}
			if (bgSprite.color.a <= 0)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
