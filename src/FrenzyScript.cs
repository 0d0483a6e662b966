/*
 * Drives one power food: Start textures it by type and throws it sideways with a small upward
 * kick, and FixedUpdate offsets the extra gravity and counts a miss below y -10. A catch turns on
 * slow, weed or dark mode, stamps that mode's start time in the static fields here and grants
 * PlayerScript a shield.
 */
using UnityEngine;


[System.Serializable]
public struct PowerFood
{   
    public int type;
    public float foodXDir;
    public float sfoodY;
    public Texture texture;

    public PowerFood(int type, int foodX, float sfoodY){
        this.type = type;
        this.foodXDir = foodX;
        this.sfoodY = sfoodY;
        this.texture = null;
    }
}


[System.Serializable]
public class FrenzyScript : MonoBehaviour {
    public Texture[] powerFoodTextures;
    public string[] powerNames;
    public PowerFood powerFood;
    public Transform slowModeBG;
    public float foodMidX2;
    public static float slowModeTime = 0;
    public static float weedTime = 0;
    public static float darkTime = 0;
    public Transform starBurstPrefab;

    public void Start () {
        // With no textures the item gets no launch velocity and only falls.
        if(powerFoodTextures.Length == 0 )
            return;
        renderer.material.mainTexture = powerFoodTextures[powerFood.type];
        float speed = ThrowFoodScript.width;
        // Time to fall sfoodY from rest, sqrt(2h/g); with sfoodY 4.9 and g 9.8 it is 1 s, so a
        // width of 9 gives 3 to 6 units per second.
        float timee = Mathf.Sqrt(2*powerFood.sfoodY/Mathf.Abs(Physics.gravity.y));
        float xSpeed = Random.Range(speed/3,2*speed/3)/timee;
        if(powerFood.foodXDir == 0)
            xSpeed =  -1 * xSpeed;
        rigidbody.velocity = new Vector3(xSpeed,0,0);
        // Acceleration mode ignores mass and, applied for one physics step, adds 150 times the
        // step length, e.g. 3 units per second at 0.02 s.
        rigidbody.AddForce(new Vector3(0,150,0),ForceMode.Acceleration);
        rigidbody.AddTorque(new Vector3(Random.Range(3,8),Random.Range(3,8),Random.Range(3,8)),ForceMode.Impulse);

    }

    public void FixedUpdate(){
        // Pushes up by |SetGravity()| each physics step; Force mode divides this by mass.
        rigidbody.AddForce(new Vector3(0,Mathf.Abs(ThrowFoodScript.SetGravity()),0),ForceMode.Force);
        if(transform.position.y < -10){
            ThrowFoodScript.foodMissed = true;
            Destroy(gameObject);
        }
    }
    public void StarBurst(){
        Transform aStarBurst = Instantiate(starBurstPrefab, transform.position,Quaternion.identity) as Transform;
    }

    public void OnTriggerEnter(Collider otherObject){
        if(otherObject.gameObject.tag == "Player"){
            // The else belongs to the inner if: with the GemTute pref above 0, an in-game tutorial
            // count is used first, then the pref is lowered.
            if(PlayerPrefs.GetInt("GemTute") > 0)
                if(PlayerScript.GemTuteingame > 0){
                    ThrowFoodScript.gemTuteTime = Time.time;
                    PlayerScript.GemTuteingame--;
                }
                else
                {
                    PlayerPrefs.SetInt("GemTute",PlayerPrefs.GetInt("GemTute")-1);
            }
            ThrowFoodScript.foodEaten ++;
            PlayerScript.achievementNoSFood++;
            PlayerScript.shieldChance = true;
            GameObject background = GameObject.Find("Background");
            background.renderer.material.color = Color.gray;
                ThrowFoodScript.spl_eaten = true;
                // Each mode starts with a fresh mode score; types 0, 1 and 2 pick slow, weed and
                // dark mode, and other types turn on none.
                PlayerScript.SMScore = 0;	
                if(powerFood.type == 0){
                    PlayerScript.achievementNoSlowMode++;
                PlayerScript.slowMode = true;
                slowModeTime = Time.time;
                Instantiate(slowModeBG, new Vector3(0,0,3), Quaternion.identity);
            }
            if(powerFood.type == 1){
                    PlayerScript.weedMode = true;
                weedTime = Time.time;
            }
            if(powerFood.type == 2){
                    PlayerScript.darkMode = true;
                    darkTime = Time.time;
                    PlayerScript.mainLight.SetActive(false);
                    PlayerScript.playerLight.SetActive(true);
            }
            PlayerScript.bonusSpecialMode++;
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the position is still readable
            // here.
            Instantiate(starBurstPrefab, new Vector3(transform.position.x,transform.position.y,-2), Quaternion.identity);
        }
    }
}
