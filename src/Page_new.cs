using UnityEngine;

/// <summary>
/// The in-game pause menu's pages.
/// </summary>
public enum Page_new {
	None,
	Main
}
