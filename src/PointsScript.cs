/*
 * Shows a pop-up message on this object's GUIText: Start copies the shared static popMsg into the
 * text and scales the font, and Destroy removes the whole object.
 */
using System;
using UnityEngine;

[Serializable]
public class PointsScript : MonoBehaviour
{
	[NonSerialized] public static float pointTime;
	[NonSerialized] public static String popMsg;
	public GUIStyle fontStyle1;
	public GUIStyle fontStyle2;
	public GUIStyle fontStyle3;
	public GUIStyle fontStyle4;
	public GUIStyle fontStyle;
	
	// Use this for initialization
	public virtual void Start()
	{
		guiText.text = popMsg;
		print("I'm attached to " + transform.name);
		// Font size scales with the screen ratio, e.g. ratiox 1.5 gives 45; the int cast drops any
		// fraction.
		guiText.fontSize = (int)(30 * PauseMenuScript2.ratiox);
	}
	
	public virtual void set_fontstyle()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	public virtual void Destroy()
	{
	    UnityEngine.Object.Destroy(gameObject);
	}
}
