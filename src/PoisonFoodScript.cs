/*
 * Launches a poison food item upward with a random sideways speed and spin. It is removed when it
 * falls below y -10, when auto play is on, or when it touches the player. A player hit increments
 * ThrowFoodScript.foodEaten, vibrates the device and spawns the negative effect, while shield hits
 * are ignored.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class PoisonFoodScript : MonoBehaviour
{
	public Transform negativeFoodEffectPrefab;
	public float poisonFoodMidX;
	[NonSerialized] public static float minusPoints;
	[NonSerialized] public static Vector3 pointPos;
	
	// Use this for initialization
	public virtual void Start()
	{
		// A stored Sounds value of 1 mutes; any other value, including an unset key read as 0,
		// leaves audio on.
		if (PlayerPrefs.GetInt("Sounds") == 1)
			audio.mute = true;
		else
			audio.mute = false;
		Debug.Log("Poison Instantiated");
		collider.isTrigger = true;
		float maxVelocityHeight = ThrowFoodScript.height + 1;
		// Launch speeds come from v = sqrt(2gh): vel1 reaches height+1 and vel2 reaches 65% of
		// that, e.g. height 4 gives vel1 ≈ 9.9 and vel2 ≈ 7.98.
		float vel1 = Mathf.Sqrt((2 * 9.80f) * maxVelocityHeight);
		float vel2 = Mathf.Sqrt((2 * 9.80f) * (maxVelocityHeight - .35f * maxVelocityHeight));
		float randomY = UnityEngine.Random.Range(vel2,vel1);
		
		// Sideways speed is 1.2 to 3.6 with the opposite sign to poisonFoodX; VelocityChange
		// applies it regardless of mass.
		if (ThrowFoodScript.poisonFoodX >= 0)
			rigidbody.AddForce(Vector3.right * UnityEngine.Random.Range(-.3f,-.1f) * 12 + Vector3.up * randomY, ForceMode.VelocityChange);
		else
			rigidbody.AddForce(Vector3.right * UnityEngine.Random.Range(.1f,.3f) * 12 + Vector3.up * randomY, ForceMode.VelocityChange);
		// Integer Random.Range excludes its max, so each torque axis gets 3 to 7.
		rigidbody.AddTorque(new Vector3(UnityEngine.Random.Range(3,8),UnityEngine.Random.Range(3,8),UnityEngine.Random.Range(3,8)), ForceMode.Impulse);
	}
		
	// Update is called once per frame
	public virtual void Update()
	{
		
	}
		
	public virtual void FixedUpdate()
	{
				//raycast
				RaycastHit hit;
				Vector3 fwd = transform.TransformDirection(Vector3.forward);
				if (Physics.Raycast(transform.position, fwd, out hit, 25)) {
					if (hit.collider.gameObject.CompareTag("Shield")) {
					}
				}
		//food goes below ground
		if (transform.position.y < -10)
		{
			// Dropping below -10 counts as a miss before the object is removed.
			ThrowFoodScript.foodMissed = true;
			UnityEngine.Object.Destroy(gameObject);
		}
		if(PlayerScript.auto_game == true){UnityEngine.Object.Destroy(gameObject);}
	}
		
	public virtual void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.gameObject.tag == "Shield")
			return;
	
		if (otherObject.gameObject.tag == "Player")
		{
			Debug.Log("player trigger");
			ThrowFoodScript.foodEaten++;
			Handheld.Vibrate();
			Instantiate(negativeFoodEffectPrefab, new Vector3(transform.position.x, transform.position.y, -1), Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
