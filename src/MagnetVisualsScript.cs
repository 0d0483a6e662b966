/*
 * Spins the magnet visual and removes it once magnet mode ends; its audio is muted whenever the
 * Sounds pref equals 1, rechecked every physics step.
 */
using UnityEngine;

[System.Serializable]
public class MagnetVisualsScript : MonoBehaviour {

    // Use this for initialization
    public void Start () {
        if(PlayerPrefs.GetInt("Sounds") == 1)
            audio.mute = true;
        else
            audio.mute = false;
    }
    // Update is called once per frame
    public void Update () {
        // Fixed degrees per frame, so the spin speed follows the frame rate.
        transform.Rotate(new Vector3(50,50,50));
        if(!PlayerScript.MagnetMode){
            Destroy(gameObject);
        
        }
			}

    public void FixedUpdate () {
        if(PlayerPrefs.GetInt("Sounds") == 1)
            audio.mute = true;
        else
            audio.mute = false;
    }





}
