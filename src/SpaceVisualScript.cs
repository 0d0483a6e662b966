/*
 * Spins the space-mode visual, destroys it once PlayerScript.SpaceMode is false, and mutes its
 * audio while the saved Sounds preference is 1.
 */
using System;



using UnityEngine;



[Serializable]

public class SpaceVisualScript : MonoBehaviour

{

    // Use this for initialization

    public virtual void Start()

    {

        if (PlayerPrefs.GetInt("Sounds") == 1)

            audio.mute = true;

        else

            audio.mute = false;

    }



    // Update is called once per frame

    public virtual void Update()

    {

        transform.Rotate(new Vector3(0, 1, 0));

        if (!PlayerScript.SpaceMode)

            Destroy(gameObject);

    }



    public virtual void FixedUpdate()

    {

        // Repeated every physics step so a changed preference takes effect while the object is
        // running.
        if (PlayerPrefs.GetInt("Sounds") == 1)

            audio.mute = true;

        else

            audio.mute = false;

    }

}
