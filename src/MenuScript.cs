/*
 * Main menu: the menu, escape or home key quits, and the Start Eating button stamps
 * PlayerScript.gameTime before loading Level1.
 */
using UnityEngine;

[System.Serializable]
public class MenuScript : MonoBehaviour {
    // Use this for initialization
    public void Start () {
    }
    // Update is called once per frame
    public void Update () {
        if(Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)){
            Application.Quit();
        }
    }

    public void OnGUI(){
        GUI.skin.button.fontSize = 30;
        if(GUI.Button(new Rect(225,225,200,60),"Start Eating")){
            PlayerScript.gameTime = Time.time;
            Application.LoadLevel("Level1");
        }
    }
}
