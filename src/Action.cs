using UnityEngine;

/// <summary>
/// What a segment step throws; ThrowFoodScript boxes these into its segment array and casts them
/// back. twoX and threeX mark foods that score double and triple.
/// </summary>
public enum Action {
	single_food,
	single_poison,
	double_food,
	multiple_food,
	double_poison,
	multiple_poison,
	continous_food,
	special_food,
	power_food,
	twoX,
	threeX
}
