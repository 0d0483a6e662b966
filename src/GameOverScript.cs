using UnityEngine;

/// <summary>
/// The game-over prefab's script. PlayerScript and PauseMenuScript2 instantiate the prefab when a
/// run ends; it switches Level1 to the result screen, the gui mode in which ResultScript refreshes
/// and draws.
/// </summary>
[System.Serializable]
public class GameOverScript : MonoBehaviour {
	public void Start () {
		PauseMenuScript.pref_guimode = 2;
	}
}
