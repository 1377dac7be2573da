/// <summary>
/// Holds 110 compile-time boolean switches and a set of static methods that build log headers. Only
/// 14 switches are true; every other one is false. Because they are const, each value is copied
/// into the code that reads it, so a change takes effect only after that code is rebuilt. Each
/// getter returns a new string made of the shared asterisk prefix from getLogTitle followed by a
/// fixed label, with no separator, so all headers start the same way and differ only in the label.
/// </summary>
public class LogManage
{
	public const bool LOG_CUE_POINT = false;

	public const bool SHOW_BUG = false;

	public const bool SHOW_MOB_SDK_LOG = false;

	public const bool LOG_ESPECIAL_ERROR = false;

	public const bool SHOW_BATTLE_GOD_LOG = false;

	public const bool LOG_CROWDFUNDING = false;

	public const bool SHOW_BATTLE_STA = false;

	/// <summary>
	/// One of the few switches set to true, along with SHOW_HOT_UPDATE,
	/// CREATE_RETURN_DATA_STRING_BUFFER, SHOW_DEFAULT_APK, NET_ERROR, SHOW_ERROR_MESSAGE and
	/// SHOW_RE_LINK_2012_MSG.
	/// </summary>
	public const bool SHOW_COLLECTION_DUMPLING = true;

	public const bool SHOW_SKILL_AI = false;

	public const bool SHOW_HOT_UPDATE = true;

	public const bool SHOW_DUNTEON = false;

	public const bool SHOW_FLY_LOG = false;

	/// <summary>
	/// Set to true, but StringBuffer.isCreateEmptySB does not read this switch; it returns true on
	/// its own.
	/// </summary>
	public const bool CREATE_RETURN_DATA_STRING_BUFFER = true;

	public const bool AUDIO_SDK = false;

	public const bool PK_TYPE_ERROR = false;

	public const bool SHOW_ROLE_STA = false;

	public const bool SHOW_DEFAULT_APK = true;

	public const bool SHOW_GANG_WAR_DATA = false;

	public const bool SHOW_RAY_OF_CREATE_ROLE = false;

	public const bool TRUE_RETURN_DATA = false;

	public const bool SHOW_FORGE_LOG = false;

	public const bool SHOW_GAME_ACTIVITY_LOG = false;

	public const bool SHOW_CREATE_ROLE = false;

	public const bool SHOW_UI_ERROR_LOG = false;

	public const bool SHOW_UNLOAD_RES = false;

	public const bool THROW_ERROR = false;

	public const bool SHOW_OFF_LINE_LOG = false;

	public const bool SHOW_HURT_LOG = false;

	public const bool NET_ERROR = true;

	public const bool PUBLIC_EDITION_NOT_SHOW = false;

	public const bool SHOW_TEAM = false;

	public const bool SHOW_USE_SKILL_LOGIC = false;

	public const bool SHOW_AUTO_ATTACK = false;

	public const bool SHOW_RAY_LOGIC = false;

	public const bool SHOW_DICTATE_MANAGE = false;

	public const bool SHOW_DICTATE_OF_INSTANT_LOG = false;

	public const bool SHOW_MONSTER_ATTACK_PROPERTY = false;

	public const bool SHOW_STRING_BUFF = false;

	public const bool SHOW_BUFF_BY_CONTROL = false;

	public const bool SHOW_ADD_REMOVE_EFFECT_LOG = false;

	public const bool SHOW_ERROR_MESSAGE = true;

	public const bool SHOW_CREATE_BUFF = false;

	public const bool DEBUG = false;

	public const bool SHOW_MOVE_OF_MONSTER_MOVE = false;

	public const bool SHOW_SKILL_STA = false;

	public const bool SHOW_SKILL_COLDTIME = false;

	public const bool SHOW_CLIENT_NET = false;

	public const bool SHOW_TRACK_LOG = false;

	public const bool CHECK_DICTATE = false;

	public const bool SHOW_FIND_AWAY = false;

	public const bool SHOW_CHARGE_ACTIVITY = false;

	public const bool SHOW_MOVE_PROTOCOL = false;

	public const bool SHOW_CHARGE_LOG = false;

	public const bool SHOW_TRUMP_LOG = false;

	public const bool SHOW_UI = false;

	public const bool SHOW_TEAM_DUNTEON = false;

	public const bool SHOW_2012_OF_ROLE_MOVE = false;

	public const bool SHOW_GOODS = false;

	public const bool SHOW_ABS_MONO_BEHAVIOUR = false;

	public const bool SHOW_RE_LINK_2012_MSG = true;

	public const bool SHOW_ATTACK_DICTATE = false;

	public const bool SHOW_ATTACK_COOLTIME = false;

	public const bool SHOW_LINK_HIT_WAI_GUA = false;

	public const bool SHOW_STRATEGY_FUNCTION_IGNORE = false;

	public const bool SHOW_2010 = false;

	public const bool SHOW_2012 = false;

	public const bool SHOW_2020 = false;

	public const bool SHOW_PLUCK = false;

	public const bool SHOW_CHANGE_STYLE_LOGIC = false;

	public const bool SHOW_ESCORT_LOG = false;

	public const bool SHOW_HORESE_LOG = false;

	public const bool SHOW_ROLE_PROPERTY = false;

	public const bool SHOW_CHANGE_STYLE = false;

	public const bool TEST = false;

	public const bool SHOW_CARTOON = false;

	public const bool SHOW_DEFAULT_LOG = false;

	public const bool SHOW_SERVER_ERROR = false;

	/// <summary>
	/// Also true, as are SHOW_ATTACK_PROTOCOL, CURRENCY_LOG, SHOW_LOG_COMBAT_COLOR,
	/// SHOE_LOG_INPUT_NAME, PUBLIC_PROTOCOL and SHOW_LOG_SIGN.
	/// </summary>
	public const bool SHOW_NET_PRINT = true;

	public const bool SHOW_MOVE_OF_QUICK_DICTATE = false;

	public const bool SHOW_EVENT = false;

	public const bool SHOW_TASK = false;

	public const bool SHOW_AUTO_BATTLE = false;

	public const bool SHOW_AUTO_BATTLE_OF_AI = false;

	public const bool SHOW_DIE_DICTATE = false;

	public const bool SHOW_MOVE_DICTATE = false;

	public const bool SHOW_PROPERTY = false;

	public const bool SHOW_ROLE_COIN = false;

	public const bool SHOW_ATTACK_PROTOCOL = true;

	public const bool SHOW_PICK = false;

	public const bool SHOW_STRATEGY = false;

	public const bool SHOW_ROLE_PROPERTY_OF_MODEL = false;

	public const bool SHOW_CHANNEL = false;

	public const bool SHOW_DICTATE = false;

	public const bool SHOW_QUICK_DICTATE = false;

	public const bool SHOW_DICTATE_MAIN_ROLE = false;

	public const bool SHOW_EFFECT = false;

	public const bool SHOW_NPC_SHOP_LOG = false;

	public const bool SHOW_DAY_REFRESH_LOG = false;

	public const bool SHOW_INIT_DICTIONARY_LOG = false;

	public const bool SHOW_GANG_LOG = false;

	public const bool SHOW_NOITCE_LOG = false;

	public const bool SHOW_CHAT_VOICE = false;

	public const bool CURRENCY_LOG = true;

	public const bool BATTLE_PET_AI = false;

	public const bool SHOW_BUFF_PROTOCOL = false;

	public const bool SHOW_LOG_ILLUSION = false;

	public const bool SHOW_LOG_COMBAT_COLOR = true;

	public const bool SHOE_LOG_INPUT_NAME = true;

	public const bool PUBLIC_PROTOCOL = true;

	public const bool SHOW_LOG_SIGN = true;

	/// <summary>
	/// These three labels are static readonly fields, read at run time, while the later getters use
	/// inline literals. The output is built the same way in both cases.
	/// </summary>
	private static readonly string unityLog = "unity异常";

	private static readonly string scriptLostLog = "脚本丢失";

	private static readonly string serverErrorLog = "服务器异常";

	/// <summary>
	/// This is the only place the prefix is defined, so editing it changes every header this class
	/// returns.
	/// </summary>
	private static string getLogTitle()
	{
		return "***********";
	}

	/// <summary>
	/// Returns the prefix immediately followed by the label, so the resulting string has no space
	/// or line break between them.
	/// </summary>
	public static string getUnity()
	{
		return LogManage.getLogTitle() + LogManage.unityLog;
	}

	public static string getScriptLostLog()
	{
		return LogManage.getLogTitle() + LogManage.scriptLostLog;
	}

	public static string getServerErrorLog()
	{
		return LogManage.getLogTitle() + LogManage.serverErrorLog;
	}

	public static string getRoleDictate()
	{
		return LogManage.getLogTitle() + "角色指令";
	}

	public static string getMainRoleLog()
	{
		return LogManage.getLogTitle() + "游戏主角";
	}

	public static string getMoveLog()
	{
		return LogManage.getLogTitle() + "移动日志";
	}

	public static string getProtocolLog()
	{
		return LogManage.getLogTitle() + "协议";
	}

	/// <summary>
	/// Returns false every time. Unlike the const switches, it is a method, so its result is
	/// computed at each call.
	/// </summary>
	public static bool ShowLog()
	{
		return false;
	}

	public static string getRoleSta()
	{
		return LogManage.getLogTitle() + "角色状态";
	}

	public static string getEffectLog()
	{
		return LogManage.getLogTitle() + "效果日志";
	}

	public static string getClientError()
	{
		return LogManage.getLogTitle() + "客户端异常";
	}

	public static string getRay()
	{
		return LogManage.getLogTitle() + "射线";
	}

	public static string getModel()
	{
		return LogManage.getLogTitle() + "创建模型";
	}

	public static string getChannel()
	{
		return LogManage.getLogTitle() + "引导日志";
	}

	public static string getStrategyLog()
	{
		return LogManage.getLogTitle() + "策略日志";
	}

	public static string getPickLog()
	{
		return LogManage.getLogTitle() + "拾取日志";
	}

	public static string getAttackProtocol()
	{
		return LogManage.getLogTitle() + "攻击协议";
	}

	/// <summary>
	/// This label ends with a space, so this header alone has trailing whitespace. Code that
	/// compares headers must keep that space.
	/// </summary>
	public static string getAutoBattleLog()
	{
		return LogManage.getLogTitle() + "挂机日志 ";
	}

	public static string getTaskLog()
	{
		// As with every getter, each call concatenates and allocates a new string.
		return LogManage.getLogTitle() + "任务日志";
	}
}
