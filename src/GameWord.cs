/*
 * Singleton of fixed Chinese UI message strings, kept as public instance fields and read through
 * Singleton<GameWord>.Instance. Because they are fields rather than constants, they can be
 * reassigned at runtime, and each instance holds its own copy.
 */
using UnityEngine;



public class GameWord : Singleton<GameWord>{


	public string txt_shop_forever_not_buy = "无法购买";
	public string txt_shop_lv_unlock = "级解锁";

	public string txt_column_not_buy_top_coin = "领取金币";

	public string txt_column_not_buy_top_match = "比赛金币";

	public string COLUMN_FULL = "栏位满了";

	public string DIAMOND_NO_ENOUGH = "钻石不足";

	public string CURRENCY_NO_ENOUGH = "不足";

	public string SCORE_NO_ENOUGH = "积分不足,闯关大赛可获得";

	public string SCORE_BUY_SUCCESS = "兑换成功";

	public string AD_NOT_PREPARE = "广告还没准备好，请稍后再试";

	public string AD_COUNT_OUT = "今日广告次数已达上限";

	public string TXT_CURRENCY_COIN = "金币";
	public string TXT_CURRENCY_MATCH = "比赛币";


//	比赛时间结束
//	邀请人数不够

	public string TXT_MATCH_OVER = "比赛时间结束";
	public string TXT_RED_TURN_ERROR_OF_INVITATION_NO_ENOUGH = "邀请人数不够";

    public string TXT_IN_MATCH_ERROR_OF_NO_LV = "进入比赛模式失败,等级需达到10级.";
	
	public string TXT_CAN_NOT_OPEN_LUCKY_BOX = "还未到达开始时间";

}
