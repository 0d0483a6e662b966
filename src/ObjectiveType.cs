using UnityEngine;

/// <summary>
/// Kinds of objective. _SS types count one game, _LT types lifetime totals, HS_WB and EF_Week a
/// week; Ob_Null pads the end of the table.
/// </summary>
public enum ObjectiveType {
	Ob_Null,
	PS_SS,
	PS_LT,
	Time_SS,
	Time_LT,
	HS_WB,
	CL_SS,
	GL_SS,
	SF_SS,
	SF_LT,
	Combos_SS,
	RM_NFL,
	SM_SS,
	WC_Score,
	EF_Week,
	BC_SS,
	EF_DM
}
