/*
 * Drives one thrown food item from launch to catch or miss. Start sets the global gravity and
 * picks a random upward speed, with a horizontal speed bounded so the arc lands within
 * ThrowFoodScript.throwRange. FixedUpdate steers or freezes the food near the player in magnet or
 * space mode. OnTriggerEnter scores a catch, using Points for critical catches. On a falling floor
 * contact it counts a miss and may end the game through the static GameOver, with all score and
 * mode state shared through static fields on PlayerScript, ThrowFoodScript and PointsScript.
 */
using UnityEngine;

[System.Serializable]
public class FoodScript : MonoBehaviour {

    public AudioClip criticalSound;
    public Food food;
    public GameObject player;
    public static float xVel;
    public static float yVel;
    public static Vector3 velocity;
    public float gameOvertime;
    public Transform gameOverPrefab;
    public static bool gameOver;
    public GUIText pointPrefab;
    public Transform SplashPrefabL;
    public Transform SplashPrefabR;
    public Transform MultiplierVisualPrefab;
    public bool critical = false;

    void Start(){
        player = GameObject.Find("Player");
        Vector3 newPos = new Vector3(0,0,0);
        float throwdis = 0f;
        float rng = 0f;
        // Integer Range excludes its max, so this is 0 or 1: 1 throws away from the centre, 0
        // throws toward and across it.
        int rng2 = Random.Range(0,2);
        // Physics.gravity is global, so this changes every rigidbody in the scene, not just this
        // one.
        Physics.gravity = new Vector3(0,-9.8f+ThrowFoodScript.SetGravity(),0);
        // Speed that rises exactly height, v = sqrt(2gh); with g 9.8 and height 5 it is about 9.9,
        // and the minimum below, reaching 65% of height, is about 8.0.
        ThrowFoodScript.yMaxVel = Mathf.Sqrt(2*Mathf.Abs(Physics.gravity.y)*ThrowFoodScript.height);
        ThrowFoodScript.yMinVel = Mathf.Sqrt(2*Mathf.Abs(Physics.gravity.y)*(ThrowFoodScript.height-0.35f*ThrowFoodScript.height));
        yVel = Random.Range(ThrowFoodScript.yMinVel,ThrowFoodScript.yMaxVel);
        float diff = 0;
        float gravity = Mathf.Abs(Physics.gravity.y);
        if(rng2 == 1){
            diff = ThrowFoodScript.throwRange - Mathf.Abs(transform.position.x);
            // Flight time back to launch height is 2*yVel/g, so throwdis is the top horizontal
            // speed that still stops at the throwRange edge on this side. Example: range 6, x -2,
            // yVel 9.8, g 9.8 gives diff 4, time 2 s, speed up to 2.
            throwdis = diff/(2*yVel/gravity);
            rng = 0;
            xVel = Random.Range(rng,throwdis);
            // Sign follows the side of the spawn, so the food moves further outward; at x 0 it
            // goes right.
            if(transform.position.x < 0)
                rigidbody.velocity = new Vector3((-1)*xVel,yVel,0);
            else
                rigidbody.velocity = new Vector3(xVel,yVel,0);
        }
        else{
            // Here the food crosses the centre, so the distance is to the far edge: range plus
            // |x|.
            diff = ThrowFoodScript.throwRange + Mathf.Abs(transform.position.x);
            throwdis = diff/(2*yVel/gravity);
            rng = 0;
            xVel = Random.Range(rng,throwdis);
            // Opposite sign to the branch above, so it heads toward and past the centre; at x 0 it
            // goes left.
            if(transform.position.x < 0)
                rigidbody.velocity = new Vector3(xVel,yVel,0);
            else
                rigidbody.velocity = new Vector3((-1)*xVel,yVel,0);
        }
        rigidbody.AddTorque(new Vector3(Random.Range(3,8),Random.Range(3,8),Random.Range(3,8)),ForceMode.Impulse);

    }

    
    public static void GameOver(){
        if(gameOver){
            ThrowFoodScript.shouldThrow = false;
            // Replaces the stored time with the seconds elapsed since it.
            PlayerScript.achievementgameTime = Time.time-PlayerScript.achievementgameTime; 
            gameOver = false;
            FlurryAgent.Instance.logEvent("Game Over");
        }

    }

	void FixedUpdate () {
        bool answer = true;
        //disable gravity if food gets close while magnet mode or space mode is on
        if(PlayerScript.MagnetMode){
            // Within 4 units the food is aimed at the player at a fixed 15 units per second,
            // re-aimed every physics step; nothing in this script turns gravity back on.
            if((player.transform.position - transform.position).magnitude < 4){
                rigidbody.useGravity = false;
                rigidbody.velocity = 15 * (player.transform.position - transform.position)/(player.transform.position - transform.position).magnitude;
            }
        }
        if(PlayerScript.SpaceMode){

                if((player.transform.position - transform.position).magnitude < 4){
                    // Stops the food in place only above y -4, so food already that low keeps
                    // falling.
                    if(transform.position.y > -4){
                    
                        rigidbody.velocity = new Vector3(0,0,0);
                        rigidbody.useGravity = false;
                }
            }


        }

        if(PlayerScript.auto_game == answer)
            Destroy(gameObject);
    }

    public void Points(Vector3 pointPos){ 
        PlayerScript.background.audio.PlayOneShot(criticalSound);
        GUIText newPointPrefab = null;
        Vector3 pos = new Vector3(pointPos.x,pointPos.y,0);
        pos = new Vector3(pos.x,pos.y,0);
        // Pushes the popup away from the viewport centre by 0.1 across and 0.2 up or down, by
        // quadrant; (0.3, 0.7) becomes (0.2, 0.9). A coordinate of exactly 0.5 takes the first
        // matching branch.
        if(pos.y <= 0.5f && pos.x <= 0.5f)
            pos = new Vector3(pos.x-.1f,pos.y-.2f,0);
        else if(pos.y >= 0.5f && pos.x <= 0.5f)
            pos = new Vector3(pos.x-.1f,pos.y+.2f,0);
        else if(pos.y >= 0.5f && pos.x >= 0.5f)
            pos = new Vector3(pos.x+.1f,pos.y+.2f,0);
        else
            pos = new Vector3(pos.x+.1f,pos.y-.2f,0);
        newPointPrefab = Instantiate(pointPrefab, new Vector3(pos.x, pos.y, 0), Quaternion.identity) as GUIText;


    }

    public void OnTriggerEnter(Collider otherObject){
        if(otherObject.gameObject.tag == "Player"){
            ThrowFoodScript.foodEaten ++;
            GameObject player = GameObject.Find("Player");
            GameObject[] badFoods = GameObject.FindGameObjectsWithTag("PoisonFood");
            Vector3 pointPos = transform.position;
            Transform aSplashPrefab = Instantiate(SplashPrefabL, new Vector3(0,0,0),Quaternion.identity) as Transform;
            aSplashPrefab.parent = player.transform;
            aSplashPrefab.localPosition = new Vector3(0,0.1f,-2f);
            aSplashPrefab.localEulerAngles = new Vector3(-15,-40,0);
            aSplashPrefab = Instantiate(SplashPrefabR, new Vector3(0,0,0),Quaternion.identity) as Transform;
            aSplashPrefab.parent = player.transform;
            aSplashPrefab.localPosition = new Vector3(0,0.1f,-2f);
            aSplashPrefab.localEulerAngles = new Vector3(-15,40,0);
            // Critical when any PoisonFood-tagged object is within 2 units of the catch point
            // (squared distance under 4); the loop stops at the first one.
            foreach(GameObject badFood in badFoods){
                Vector3 diffr = badFood.transform.position - pointPos;
                float sqrMagnitude = diffr.sqrMagnitude;
                if(sqrMagnitude < 4){
                    critical = true;
                    break;
                }
            }
            PlayerScript.achievementNoFood++;
            if(PlayerScript.darkMode)
                PlayerScript.achievementNoFoodDM++;
            if(!PlayerScript.comboTaken)
                PlayerScript.achievementNoFoodNC++;
            // The critical check comes first, so a critical catch during a special mode scores
            // critical points, not the combo points below.
            if(critical)
            {
                PointsScript.pointTime = Time.time;
                // Base 20 for twoX, 30 for threeX, else 10, times Multiplier; a threeX catch at
                // Multiplier 2 gives 60 and shows +60 under Critical!.
                int criticalPoints = (food.foodType == Action.twoX ? 20 : food.foodType == Action.threeX ? 30 : 10)*PlayerScript.Multiplier;
                PointsScript.popMsg = "Critical!\n+" + criticalPoints;
                Vector3 pointPosy = Camera.main.WorldToViewportPoint(player.transform.position);
                Points(pointPosy);
                PlayerScript.bonusCriticalFood++;

                PlayerScript.playerScore += criticalPoints;
            }
            else if(PlayerScript.darkMode||PlayerScript.weedMode||PlayerScript.slowMode)
            {	
                // In slow, weed or dark mode each catch gives comboLevel times Multiplier, added
                // to both the mode score and the total; combo 3 at Multiplier 2 adds 6 to each.
                PlayerScript.SMScore+= PlayerScript.comboLevel*PlayerScript.Multiplier;
                PlayerScript.playerScore+= PlayerScript.comboLevel*PlayerScript.Multiplier;
            }
            else if(food.foodType == Action.twoX){
                Debug.Log ("twoX");
                PlayerScript.deltaScore = 2*PlayerScript.Multiplier;
                PlayerScript.showDeltaScore = true;
                PlayerScript.startDeltaTime = Time.time;

                PlayerScript.playerScore+= 2*PlayerScript.Multiplier;
                if(PlayerScript.Multiplier > 1){
                    // The popup appears only when Multiplier is above 1, and the viewport point is
                    // passed as its position.
                    MultiplierModeVisual.pointsText = "+" + (2*PlayerScript.Multiplier).ToString();
                    Vector3 pointPosy = Camera.main.WorldToViewportPoint(transform.position);
                    Instantiate(MultiplierVisualPrefab, pointPosy, Quaternion.identity);
                }
            }
            else if(food.foodType == Action.threeX){
                Debug.Log ("threeX");
                PlayerScript.deltaScore = 3*PlayerScript.Multiplier;
                PlayerScript.showDeltaScore = true;
                PlayerScript.startDeltaTime = Time.time;

                PlayerScript.playerScore+= 3*PlayerScript.Multiplier;
                if(PlayerScript.Multiplier > 1){
                    MultiplierModeVisual.pointsText = "+" + (3*PlayerScript.Multiplier).ToString();
                    Vector3 pointPosy = Camera.main.WorldToViewportPoint(transform.position);
                    Instantiate(MultiplierVisualPrefab, pointPosy, Quaternion.identity);
                }
            }
            else
            {
                PlayerScript.playerScore += 1*PlayerScript.Multiplier;
                if(PlayerScript.Multiplier > 1){
                    MultiplierModeVisual.pointsText = "+" + (1*PlayerScript.Multiplier).ToString();
                    Vector3 pointPosy = Camera.main.WorldToViewportPoint(transform.position);
                    Instantiate(MultiplierVisualPrefab, pointPosy, Quaternion.identity);
                }
            }
            if(PlayerScript.bonusNoFoodLeftb)
                PlayerScript.bonusNoFoodLeft++;
            Destroy(gameObject);
            
        }
        if(otherObject.gameObject.tag == "Floor"){
            // Floor contacts count only while the food is falling, so food moving upward through
            // the floor is ignored.
            if(rigidbody.velocity.y < 0){
                ThrowFoodScript.foodMissed = true;
                // A shielded miss uses up the shield; it ends the game only when foodleft is
                // already 3 or more and no potion is left.
                if(PlayerScript.shieldChance == true)
                {
				
                    PlayerScript.shieldChance = false;
                    PlayerScript.bonusNoFoodLeftb = false;
                    if(PlayerScript.foodleft >= 3 && com.soomla.unity.StoreInventory.GetItemBalance("currency_potion")<=0)
                    {
                        PlayerScript.endGame = true;
                        // GameOver does its work only if FoodScript.gameOver is already true;
                        // endGame is set either way.
                        GameOver();
                        GameObject[] foods = GameObject.FindGameObjectsWithTag("Food");
                        foreach (GameObject o in foods){
                            Destroy(o);
                        }
                    }
                }
                // Outside special modes each miss vibrates and raises foodleft; the combo resets
                // only while foodleft stays under 3, so a miss taking it from 2 to 3 keeps the
                // combo.
                if(PlayerScript.darkMode==false&&PlayerScript.weedMode==false&&PlayerScript.slowMode==false){
				
                    Handheld.Vibrate();
                    PlayerScript.foodleft = PlayerScript.foodleft +1;
                    if(PlayerScript.foodleft < 3)
                        PlayerScript.comboLevel = 1;
                }
                Destroy(gameObject);
            }
        }
    }



}
