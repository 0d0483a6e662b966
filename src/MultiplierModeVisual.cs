using UnityEngine;
using System;
using Parse;



[System.Serializable]
public class MultiplierModeVisual : MonoBehaviour {
    /// <summary>
    /// Set by the caller just before Instantiate and read once in Awake, which Instantiate calls, so
    /// each popup keeps its own text.
    /// </summary>
    public static string pointsText;
    public void Awake () {
        Debug.Log("MultiplierModeVisual instantiated");
        Debug.Log("MultiplierModeVisual positions are "+transform.position.x + ", " +transform.position.y + ", " + transform.position.z);
        Debug.Log("MultiplierModeVisual rotations are "+transform.rotation.x + ", " +transform.rotation.y + ", " + transform.rotation.z);
        guiText.text = pointsText;
        // The font is scaled by the screen ratio so its size looks the same on every resolution.
        guiText.fontSize = (int)(60*PauseMenuScript2.ratiox);
        // Popups share one font material, which the last popup faded out, so each starts opaque.
        Color start = guiText.material.color;
        start.a = 1;
        guiText.material.color = start;
    }

    public void Update () {

        // The popup rises 0.015 and loses 0.02 alpha each frame, so it fades out after about 50
        // frames unless it passes y 6 first.
        Vector3 pos = transform.position;
        pos.y += 0.015f;
        transform.position = pos;
        Color color = guiText.material.color;
        color.a -= 0.02f;
        guiText.material.color = color;

        if(transform.position.y > 6)
            Destroy(gameObject);
        else if (guiText.material.color.a <= 0)
            Destroy(gameObject);



    }

}
