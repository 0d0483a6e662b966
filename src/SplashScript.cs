using System;



using UnityEngine;



[Serializable]

public class SplashScript : MonoBehaviour

{

    public Texture splashImage;



    public SplashScript()

    {

    }

    // Use this for initialization

    public virtual void Start()

    {

        // Checked only once, at start: Level1 loads only if the game has already run more than
        // four seconds.
        if (!(Time.time <= 4))

            Application.LoadLevel("Level1");

    }



    // Update is called once per frame

    public virtual void Update()

    {

    }



    public virtual void OnGui()

    {

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashImage, ScaleMode.StretchToFill, false, 0);

    }

}
