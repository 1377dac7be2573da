/*
 * Int codes: SUCCESS and FAIL are the two status values ReturnData checks. The rest are error
 * codes, with 0 and 1 general, FT_AD_* in the 1000s and ERROR_CODE_BUY_ANI_* in the 2000s.
 */
using UnityEngine;

public class ReturnDataConstant
{
	public const int SUCCESS = 1;

	public const int FAIL = 0;

	public const int NOT_ERROR_CODE = 0;

	public const int ERROR_CODE_UNHEARD = 1;

	public const int FT_AD_COUNT_OUT = 1000;

	public const int FT_AD_NOT_PREPARE = 1001;

	public const int ERROR_CODE_BUY_ANI_NO_POSITION = 2000;

	public const int ERROR_CODE_BUY_ANI_NO_ANIMAL = 2001;

	public const int ERROR_CODE_BUY_ANI_CAN_NOT_BUY = 2002;

	public const int ERROR_CODE_BUY_ANI_NOT_ENOUGH_CURRENCY = 2003;

	public const int ERROR_CODE_BUY_ANI_NOT_ENOUGH_DIAMOND = 2004;
}
