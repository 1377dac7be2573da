/*
 * Singleton holding phone-activity and turntable data. checkRedDot shows red dot key 1 when
 * sign-in is pending or turntable spins remain; constants name the reward types.
 */
using UnityEngine;


//获取抽奖的数据状态
public class GameWinPhoneData :Singleton<GameWinPhoneData> {

	//获取转盘数据
	public Protocol_Data_GetPhoneActivityData getPhoneActivityData;

	//获取转盘数据
	public Protocol_Data_WinPhoneTurntable winPhoneTurntableData;


    public void checkRedDot()
    {
		bool isShowRedDot = getPhoneActivityData.signFlag == 0;
		isShowRedDot = isShowRedDot || getPhoneActivityData.turntableCount > 0;

		// Reading the current dot before setRedDotValue lets the animation toggle only on a
		// change, or when no item exists yet.
		RedDotVatItem rItem = RedDotVatSystem.GetInstance().getItemOfRedDotKey(1L);
		if (rItem != null) {
			if (rItem.isShowRedDot() != isShowRedDot) {
				UIManager.Instance.uiColumnFunction.StopOrPlayRedDotAni(isShowRedDot);
			}
		} else {
			UIManager.Instance.uiColumnFunction.StopOrPlayRedDotAni(isShowRedDot);
		}

		RedDotVatSystem.GetInstance().setRedDotValue(1L, isShowRedDot);
	}
}

//奖励的类型
public class GameWinPhoneDataConstant{
	//话费手机
	public const int REWARD_TYPE_PHONE = 0;
	//红包碎片
	public const int REWARD_TYPE_RED_PACKAGE_PIECE = 1;
	//手机碎片
	public const int REWARD_TYPE_PHONE_PIECE = 2;
	//钻石
	public const int REWARD_DIAMONS = 3;
}
