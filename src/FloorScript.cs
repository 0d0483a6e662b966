using UnityEngine;

[System.Serializable]
public class FloorScript : MonoBehaviour
{	
	// Use this for initialization
	public virtual void  Start ()
	{
		// Fixed world height for the floor; only y is set, so x and z keep their scene values.
		float floorY = -5;
		transform.position = new Vector3 (transform.position.x,floorY,transform.position.z);
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{	
	}
}
