/*
 * Keys for each red-dot marker, passed to RedDotVatSystem.setRedDotValue by callers such as
 * TurnVarData.
 */
using UnityEngine;

public class RedDotConstant {

	public const int RT_WIN_PHONE = 1;
	public const int RT_MATCH_MODEL = 2;
	public const int RT_THOUSAND_FUND = 3;
	public const int RT_SHARE_RED = 4;
	public const int RT_TASK = 5;
	public const int RT_TURNTABLE = 6;
	public const int RT_PICK_UP_CASH = 7;
}
