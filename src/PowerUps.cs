/*
 * Gives a power-up a random launch velocity in Start so that it lands within
 * ThrowFoodScript.throwRange of the center, spins it, and destroys it once it falls below y -6.
 * Touching the player applies the effect chosen by its type code: it sets static flags and
 * timestamps on PlayerScript and spawns visuals, some of them parented to the object named Player.
 * The power-up is then destroyed. The statics xVel and yVel keep the values of the latest launch.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public struct PowerUp{
	public int type;	//0:nothing 1:magnet 2:shield 3:space 4:multiplier 5:coin rain
	public float foodX;
	public float foodY;
	
	public PowerUp(int type, int foodX, float sfoodY)
	{
		this.type = type;
		this.foodX = foodX;
		this.foodY = sfoodY;
	}
}

[Serializable]
public class PowerUps : MonoBehaviour
{
	/// <summary>
	/// Start reads foodX from this to pick the direction and the reach of the throw.
	/// </summary>
	public PowerUp powerUp;
	[NonSerialized] public static float xVel;
	[NonSerialized] public static float yVel;
	[NonSerialized] public static Vector3 velocity;
	public AudioClip coinRainModeSound;
	public Transform leftCoinRainEffect;
	public Transform rightCoinRainEffect;
	public Transform spaceModeBG;
	public Transform spaceModeEffect;
	public Transform magnetVisualsPrefab;
	public Transform spaceVisualPrefab;
	public Transform shieldVisualPrefab;
	
	// Use this for initialization
	public virtual void Start()
	{
		float xMaxVel;
		xMaxVel = 0;
		float xMinVel;
		xMinVel = 0;
		//f(t) = vt + f0
		//t = (2 * v) / a
		// 2 times because first half of the game and second half of the game
		
		bool case1 = UnityEngine.Random.Range(0, 2) == 1;
		yVel = UnityEngine.Random.Range(ThrowFoodScript.yMinVel, ThrowFoodScript.yMaxVel);
		float hypVector;
		hypVector = 0;
		float a = Mathf.Abs(Physics.gravity.y);
		// The 50/50 draw above (integer Range excludes 2) sends the item further out on its own
		// side, up to the remaining distance to the edge, while the else branch sends it across
		// the center, over throwRange + |foodX|.
		if(case1)
		{
			hypVector = ThrowFoodScript.throwRange - Mathf.Abs(powerUp.foodX);
			// The time to fall back to launch height is 2*yVel/a, so dividing the distance by it
			// caps horizontal travel; e.g. throwRange 6, foodX 2, yVel 9.8 and a 9.8 give a time
			// of 2, so xMaxVel is 4/2 = 2 here and 8/2 = 4 in the else branch.
			xMaxVel = hypVector / (2 * (yVel / a));
			xMinVel = 0;
			xVel = UnityEngine.Random.Range(xMinVel, xMaxVel);
			
			if(powerUp.foodX >= 0)
				rigidbody.velocity = new Vector3(xVel,yVel,0);
			else
				rigidbody.velocity = new Vector3(-1 * xVel,yVel,0);
		}
		
		else
		{
			hypVector = ThrowFoodScript.throwRange + Mathf.Abs(powerUp.foodX);
			xMaxVel = hypVector / (2 * (yVel / a));
			xMinVel = 0;
			xVel = UnityEngine.Random.Range(xMinVel, xMaxVel);
			
			if(powerUp.foodX >= 0)					//To the RIGHT
				rigidbody.velocity = new Vector3(-1*xVel,yVel,0);
			else									//To the LEFT
				rigidbody.velocity = new Vector3(xVel,yVel,0);
		}
		rigidbody.AddTorque(new Vector3(UnityEngine.Random.Range(3,8),UnityEngine.Random.Range(3,8),UnityEngine.Random.Range(3,8)), ForceMode.Impulse);
	}
		
	// Update is called once per frame
	public virtual void Update()
	{
	}
		
	public virtual void FixedUpdate()
	{
		// Removal needs both conditions, so an item still rising below -6 lives on until it starts
		// falling.
		if (transform.position.y < -6)
		{
			if (rigidbody.velocity.y < 0)
				UnityEngine.Object.Destroy(gameObject);
		}
	}
		
	public virtual void OnTriggerEnter(Collider otherObject)
	{
	
		if (otherObject.gameObject.tag == "Player")
		{
			// The magnet, shield and space visuals are parented at this object's origin; it is
			// found by the name Player, not taken from the collider that triggered.
			GameObject player = GameObject.Find("Player");
			//type of power up
			if(powerUp.type == 1)
			{
				PlayerScript.MagnetModeTime = Time.time;
				PlayerScript.MagnetMode = true;
				
				Transform magnetVisualClone = (Transform)Instantiate(magnetVisualsPrefab,new Vector3(0,0,0),Quaternion.identity);
				magnetVisualClone.parent = player.transform;
				magnetVisualClone.localPosition = new Vector3(0,0,0);
				
				Debug.Log("Magnet Mode");
			}
			
			//type of power up
			else if(powerUp.type == 2)
			{
				// Each pickup adds ShieldUp, so shields stack.
				PlayerScript.Shield += 1 * PlayerScript.ShieldUp;
				Debug.Log("Shield Mode");
				if(shieldVisualPrefab != null)
				{
					Debug.Log("shieldVisualPrefab found");
					
					Transform shieldVisualClone = (Transform)Instantiate(shieldVisualPrefab,new Vector3(0,0,0),Quaternion.identity);
					shieldVisualClone.parent = player.transform;
					shieldVisualClone.localPosition = new Vector3(0,0,0);
					shieldVisualClone.eulerAngles = new Vector3(270,0,0);
				}
				
				else
					Debug.Log("shieldVisualPrefab not found");
					
			}
			
			//type of power up
			else if(powerUp.type == 3)
			{
				PlayerScript.SpaceMode = true;
				PlayerScript.SpaceModeTime = Time.time;
				Debug.Log("Space Mode");
				
				if(spaceModeBG == null)
					Debug.Log("spaceModeBG prefab not found");
				else
					Instantiate(spaceModeBG, new Vector3(0,0,3), Quaternion.identity);
				
				if(spaceModeEffect != null)
				{
					Transform spaceModeEffectClone = (Transform)Instantiate(spaceModeEffect,new Vector3(0,0,-5),Quaternion.identity);
					spaceModeEffectClone.eulerAngles = new Vector3(0,0,0);
				}
					
				else
					Debug.Log("spaceModeEffect prefabs not found");
					
					
				if(spaceVisualPrefab == null)
					Debug.Log("spaceVisualPrefab not found");
					
				else
				{
					Debug.Log("spaceVisualPrefab found");
					Transform spaceVisualClone = (Transform)Instantiate(spaceVisualPrefab,new Vector3(0,0,0),Quaternion.identity);
					spaceVisualClone.parent = player.transform;
					spaceVisualClone.localPosition = new Vector3(0,0,0);
					spaceVisualClone.eulerAngles = new Vector3(270,0,0);
				}
			}
				
			else if (powerUp.type == 4)
			{
				// The multiplier is set rather than added, so a repeat pickup only restarts
				// MultiplierTime.
				PlayerScript.Multiplier = 2;
				PlayerScript.MultiplierTime = Time.time;
				Debug.Log("Multiplier Mode");
			}
			
			else if(powerUp.type == 5)
			{
				PlayerScript.CoinRainMode = true;
				Debug.Log("Coin Rain Mode");
				
				// Plays through the shared sound handler, replacing whatever clip it held.
				PauseMenuScript2.soundsHandler.audio.clip = coinRainModeSound;
				PauseMenuScript2.soundsHandler.audio.Play();
					
				// Both effects must be assigned; if either is missing, neither one spawns.
				if( leftCoinRainEffect != null && rightCoinRainEffect != null)
				{
					Transform coinEffTemp = (Transform)Instantiate(leftCoinRainEffect, new Vector3(-6,7,-1), Quaternion.identity);
					coinEffTemp.eulerAngles = new Vector3(270,0,0);
					
					coinEffTemp = (Transform)Instantiate(rightCoinRainEffect, new Vector3(6,6,-1), Quaternion.identity);
					coinEffTemp.eulerAngles = new Vector3(270,0,0);
				}
					
				else
					Debug.Log("coin rain effect prefabs not found");
				
			}
			else
			{
				Debug.Log("Nothing Happened "+powerUp.type);
			}
			// Runs for every type, unknown ones included, so the item is always used up once the
			// player touches it.
			Destroy(this.gameObject);
		}
	}
}
