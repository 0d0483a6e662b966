/*
 * An enumeration whose one and only value is menu.
 */
using UnityEngine;

public enum currGuiMode {
	menu
}
