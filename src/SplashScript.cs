using System;



using UnityEngine;



[Serializable]

public class SplashScript : MonoBehaviour

{

    public Texture splashImage;



    // Use this for initialization

    public virtual void Start()

    {

    }



    // Update is called once per frame

    public virtual void Update()

    {

        // Checked every frame: Level1 loads once the game has run more than four seconds.
        if (Time.time > 4)

            Application.LoadLevel("Level1");

    }



    public virtual void OnGUI()

    {

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashImage, ScaleMode.StretchToFill, false, 0);

    }

}
