/*
 * Reads server-tunable settings by key from a shared map of GameConfigItem rows, and returns a
 * caller-given default when the key has no row, so every getter still answers before any config is
 * present. The string constants are those lookup keys. The named static getters each wrap one key
 * with its fallback, and some return fixed numbers that no config row can change. GetValueOfInt,
 * GetValueOfFloat and GetValueOfString differ only in which conversion of the row's value they
 * return.
 */
using UnityEngine;

public class GameConfig : Singleton<GameConfig> {
	public const string COLUMN_BOX_START_LV = "coin_level";
	public const string COLUMN_CREATE_BOX_TIME = "coin__time";//动物房产出的游戏币时间间隔
	public const string KEY_COLUMN_BOX_PRODUCE_MULTIPLE = "coin_confficient";//动物房产出时的 基础额度
	public const string MAX_CREATE_BOX_COUNT = "coin_up"; //最大可创建动物房个数

	public const string AD_COOL_DOWN = "ad_cooldown";
	public const string DEFAULT_CAT_COIN = "DEFAULT_CAT_COIN";

	public const string DEFAULT_GOLD_COIN = "DEFAULT_GOLD_COIN";

	/// <summary>
	/// UP_LV_PERCENT_CAT and up_lv_catcoin_coefficient hold the same key string, so both read one
	/// row.
	/// </summary>
	public const string UP_LV_PERCENT_CAT = "up_lv_catcoin_coefficient";

	public const string exchange_rmb = "exchange_rmb";

	public const string up_lv_catcoin_coefficient = "up_lv_catcoin_coefficient";

	//1、时间常规获取游戏币的时间间隔
	public const string TIME_DEFAULT_GET_GAME_COIN_INTERVAL_TIME = "TIME_DEFAULT_GET_GAME_COIN_INTERVAL_TIME";
	//加速模式获取游戏币的时间间隔
	public const string TIME_ACCELERATE_GET_GAME_COIN_INTERVAL_TIME = "TIME_ACCELERATE_GET_GAME_COIN_INTERVAL_TIME";
	//显示购买金币的界
	public const string SHOP_BUY_GOLD_COIN_LV = "SHOP_BUY_GOLD_COIN_LV";
	//显示购买猫币的界
	public const string SHOP_BUY_CAT_COIN_LV = "SHOP_BUY_CAT_COIN_LV";
	public const string FLOAT_VIEW_TIME = "FLOAT_VIEW_TIME";
	//每日猫币的最大可生产值
	public const string DAY_CAT_COIN_MAX = "cash_up";
	//离线时的，离线奖励的
	public const string OFF_LINE_LOGIC_TIME = "offline_time";
	public const string UPDATE_GOLD_COIN_TIME= "coin_update";

	public const string OFF_LINE_MAX_TIME = "offline_up";
	public const string FREE_LEVELUP_COUNT = "free_levelup_time";
	public const string AD_SHOW_MAX_COUNT = "ad_time_up";
	public const string COIN_COEFFICIENT_LATTLE = "coin_little";
	public const string COIN_COEFFICIENT_NORMAL = "coin_normal";
	public const string COIN_COEFFICIENT_MAX = "coin_max";

	/// <summary>
	/// Returns the row's raw value for the key, or defaultValue, which is null when the caller
	/// omits it.
	/// </summary>
	public static string GetValueOfString(string key, string defaultValue = null) {
		GameConfigItem item = GetGameConfigOfKey(key);
		if (item != null) {
			return item.getValue();
		}
		return defaultValue;
	}
	/// <summary>
	/// Looks the key up in the singleton's map and casts the hit to GameConfigItem; a missing key
	/// gives null, which the typed getters turn into their defaults.
	/// </summary>
	static GameConfigItem GetGameConfigOfKey(string key) {
		return (GameConfigItem)Singleton<GameConfig>.Instance.map.getSystemItemDataOfKey(key);
	}
	/// <summary>
	/// Source for every lookup; while it holds no row for a key, the getters return their defaults.
	/// </summary>
	public DefaultSystemOfMap map=new DefaultSystemOfMap();
	public static int GetValueOfInt(string key, int defaultValue = 0) {
		GameConfigItem item = GetGameConfigOfKey(key);
		if (item != null) {
			return item.getValueOfInt();
		}
		return defaultValue;
	}
	public static float GetValueOfFloat(string key, float defaultValue=0) {
		GameConfigItem item = GetGameConfigOfKey(key);
		if (item != null) {
			return item.getValueOfFloat();
		}
		return defaultValue;
	}
	public static int GetShowGoldBuyLvParam() {
		// With no SHOP_BUY_GOLD_COIN_LV row this returns 3; a row holding 5 returns 5.
		return GetValueOfInt(SHOP_BUY_GOLD_COIN_LV,3);
	}
	
	//猫币
	public static int GetShowCatBuyLvParam() {
		return GetValueOfInt(SHOP_BUY_CAT_COIN_LV,2);
	}

	/// <summary>
	/// These getters return fixed values and ignore the config map.
	/// </summary>
	public static int GetAccelerateTimeOfAD() {
		return 300;
	}
	public static int GetAccelerateOfCatCoin() {
		return 300;
	}
	public static int GetAccelerateTimeOfCat() {
		return 60;
	}

	//结算关闭游戏再打开的时间  由小于这个值直接给结算  大于这个值显示离线结算界面
	public static long GetOffLineLogicSec() {
		// The test flag shortens the threshold to 10 seconds and takes priority over config.
		if (GzTest.TEST_SHORT_OFF_LINETIME) {
			return 10;
		}
		return GetValueOfInt(OFF_LINE_LOGIC_TIME, 300);
	}
	public static string GetOffLineGoldOfSec() {
		return "1";
	}
	//每天最大可获得广告的激励次数
	public static int GetOneDayMaxShowRewardCount() {
		return GetValueOfInt(AD_SHOW_MAX_COUNT, 60);
	}
	//离线结算的最值
	public static int GetMaxOffLineTimeOfSec() {
		return GetValueOfInt(OFF_LINE_MAX_TIME, 10800);
	}
	//打开箱子的数量阀值
	public  static int GetCatShakeValue() {
		return 100;
	}
	public static int GetMaxShakeCount() {
		return 10;
	}
	//喜羊羊模式最大产出  10个  必须每生产一个 产出的箱子 消耗一个
	public static int GetMaxFlyBoxCount() {
		return 10;
	}
	public static int GetDayCatCoinMavValue() {
		return GetValueOfInt(DAY_CAT_COIN_MAX, 10000);
	}
	//到时间回传结算值
	public static int GetAutoSaveToServerTime() {
		return GetValueOfInt(UPDATE_GOLD_COIN_TIME, 15);
	}
	//合成猫咪后允许跳转升级的次数
	public static int GetComboAnimalDoubleLvMaxCount() {
		return GetValueOfInt(FREE_LEVELUP_COUNT, 5);
	}


	public static int GetAD_WaitTime() {
		
		return 3;
	}
	//邀请 送给自己猫币数
	public static int GetInviteValueOfSelf() {
		return 1000;
	}
	//邀请 送给对方猫币数
	public static int GetInviteValueOfFriend() {
		return 1000;
	}

	public static int GetInviteCodeLen() {
		return 6;
	}
	public static int GetComboDoubleLvRandomValue() {
		return 6;
	}
	//网络请求 登陆 ，自动转圈卡住的情况
	public static int GetWWWSigningMaxWaitCount() {
		return 5;
	}
	public static int GetWorkRedRefreshTime() {
		return 10;
	}

	
	public static string GetColumnBoxProduceMultiple() {
		// The value is returned as a string, default "300", with no numeric conversion here.
		return GetValueOfString(KEY_COLUMN_BOX_PRODUCE_MULTIPLE,"300");
	}

	public static int GetMaxCreateBoxCount() {
		return GetValueOfInt(MAX_CREATE_BOX_COUNT, 5);
	}
	public static int GetColumnBoxMaxTime() {
		return GetValueOfInt(COLUMN_CREATE_BOX_TIME, 10);
	}

	public static int GetColumnBoxStartLv() {
		return GetValueOfInt(COLUMN_BOX_START_LV, 7);
	}
}
