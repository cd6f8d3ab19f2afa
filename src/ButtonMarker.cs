/*
 * Declares three enums: nine icon anchors numbered 0 to 8 row by row, preset icon scale kinds, and
 * save IDs.
 */
using UnityEngine;


public enum IconAnchor {
	UpperLeft,		//0
	UpperCenter,	//1
	UpperRight,		//2
	MiddleLeft,		//3
	MiddleCenter,	//4
	MiddleRight,	//5
	LowerLeft,		//6
	LowerCenter,	//7
	LowerRight		//8
}

public enum IconPresetScaleType {
	GAMEPLAY_UI_CORNER,
	GAMEPLAY_PLAYER_STATUS,		
	GAMEPLAY_ENEMY_STATUS,
	GAMEPLAY_ENEMY_SKILL,//skill that enemy use
	GAMEPLAY_ATTACK_HINT,		
	GAMEPLAY_BOSSDESCRIPION,
	GAMEPLAY_SMALLERBOSSDESCRIPTION
}


public enum UniqueFreeSaveID{
	SO_ChanceToResetCDImmediately,
	SO_ChangeBossElementContinuous,
	/// <summary>
	/// The explicit 3 makes BombGemV2EA 4 and SO_BossCannotDie 5, leaving 2 unused.
	/// </summary>
	SC_NumTurnPassed_M_helper = 3,
	BombGemV2EA,
	SO_BossCannotDie
}
