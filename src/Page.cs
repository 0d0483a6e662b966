using UnityEngine;

/// <summary>
/// The main menu's pages, drawn by PauseMenuScript.OnGUI.
/// </summary>
public enum Page {
	None,
	Main,
	Hub,
	Instructions,
	Store,
	Objectives,
	Leaderboard,
	Helpscreen,
	FBGiftScreen,
	Credits,
	Slot
}
