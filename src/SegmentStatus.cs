using UnityEngine;

/// <summary>
/// Type of ThrowFoodScript.flag; no value is read.
/// </summary>
public enum SegmentStatus {
	None
}
