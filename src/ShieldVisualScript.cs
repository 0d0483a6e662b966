/*
 * Spins the shield visual around its Y axis each frame and destroys it once the static
 * PlayerScript.Shield count is zero.
 */
using Boo.Lang.Runtime;

using UnityEngine;

using System;





[Serializable]

public class ShieldVisualScript : MonoBehaviour

{

    // Use this for initialization

    public virtual void Start()

    {

        Debug.Log("number of Shield is " + PlayerScript.Shield);

    }



    // Update is called once per frame

    public virtual void Update()

    {

        // One degree per frame, so the spin speed depends on frame rate.
        transform.Rotate(new Vector3(0, 1, 0));

        if (PlayerScript.Shield == 0)

            Destroy(gameObject);

    }



    public virtual void OnTriggerEnter(Collider otherObject)

    {

        if (otherObject.gameObject.tag == "PoisonFood")

        {

        }

    }

}
