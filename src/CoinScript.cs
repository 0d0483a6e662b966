/*
 * Spins a coin that takes its bounce setting and play-area size from ThrowFoodScript at Start,
 * bounces once off the floor when bounceback is set, and on touching the player plays a sound,
 * adds one to PlayerScript.coins and destroys itself.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CoinScript : MonoBehaviour
{
	public float height;

	public float width;

	public bool bounceback;

	public AudioClip coinConsumeSound;

	public AudioClip coinBounceSound;

	public GameObject player;

	public GameObject background;

	public virtual void Start()
	{
		transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		bounceback = ThrowFoodScript.isBounceback;
		height = ThrowFoodScript.height;
		width = ThrowFoodScript.width;
		player = GameObject.Find("Player");
		background = GameObject.Find("Background");
	}

	public virtual void Update()
	{
		transform.Rotate(new Vector3(0f, 10f, 0f));
	}

	public virtual void FixedUpdate()
	{
		// The cutoff is a tenth of the height below the bottom edge; height 10 gives y = -6.
		if (!bounceback && transform.position.y < -height / 2 - height / 10)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.gameObject.tag == "Floor" && bounceback)
		{
			if (UnityEngine.Random.value > 0.5f)
			{
				// Sideways speed 2 to 4, direction by coin flip; vertical speed reversed and
				// scaled to 20–60%.
				rigidbody.velocity = new Vector3(UnityEngine.Random.Range(2f, 4f), UnityEngine.Random.Range(-0.2f, -0.6f) * rigidbody.velocity.y, 0f);
			}
			else
			{
				rigidbody.velocity = new Vector3(UnityEngine.Random.Range(-4f, -2f), UnityEngine.Random.Range(-0.2f, -0.6f) * rigidbody.velocity.y, 0f);
			}
			// Cleared so only the first floor contact bounces, letting FixedUpdate later remove
			// the coin.
			bounceback = false;
		}
		if (otherObject.gameObject.tag == "Player")
		{
			player.audio.PlayOneShot(coinConsumeSound);
			PlayerScript.coins++;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
