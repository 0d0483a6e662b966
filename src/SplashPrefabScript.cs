using System;



using UnityEngine;



[Serializable]

public class SplashPrefabScript : MonoBehaviour

{

    public float startTime;



    // Use this for initialization

    public virtual void Start()

    {

        startTime = Time.time;

    }



    // Update is called once per frame

    public virtual void Update()

    {

        // Destroys once more than two seconds have passed since Start; at exactly two seconds it
        // stays.
        if (Time.time - startTime > 2)

            Destroy(gameObject);

    }

}
