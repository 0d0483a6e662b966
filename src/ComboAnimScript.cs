/*
 * Drifts a red "+1" label each frame, with a speed set by where its start point lies within the
 * ThrowFoodScript play area.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public struct ComboAnim
{
	public Vector3 start;

	public Vector3 end;

	public ComboAnim(Vector3 s, Vector3 e)
	{
		start = s;
		end = e;
	}
}

[Serializable]
public class ComboAnimScript : MonoBehaviour
{
	public ComboAnim comboanim;

	public float yfact;

	public float xfact;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		guiText.material.color = Color.red;
		guiText.text = "+1";
		// Height 10 and start.y 0 give (1 - 0.5) / 20 = 0.025 per frame.
		yfact = (1 - (ThrowFoodScript.height / 2 + comboanim.start.y) / ThrowFoodScript.height) / 20;
		xfact = (1 - (ThrowFoodScript.width / 2 + comboanim.start.x) / ThrowFoodScript.width) / 20;
		transform.position = transform.position + new Vector3(xfact, yfact, 0f);
	}
}
