/*
 * Static helpers that turn game events into analytics events through ABS_SYRODOR_TK, using the key
 * names defined in GzTkConstant. Init passes the app key and true to ABS_SYRODOR_TK.init, and each
 * other method sends one to three events.
 */
using System;

public class GzTK : ABS_SYRODOR_TK
{
    public const string KEY_FORMAL = "YOUR_TK_APP_KEY";
    public const string TK_KEY = KEY_FORMAL;
    public static void Init()
    {
        ABS_SYRODOR_TK.init(TK_KEY, true);
    }


    public static void EventOfAD_RewardClickShow(AD_ShowType show_type, bool isMistake = false)
    {
        // The button-type event sends "1" when isMistake is true and "0" otherwise, and it goes
        // out before the show-type event.
        if (isMistake)
        {
            ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.SHOW_AD_SHOW_REWARD_OF_BUTTON_TYPE, "1");
        }
        else
        {
            ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.SHOW_AD_SHOW_REWARD_OF_BUTTON_TYPE, "0");
        }
        ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.SHOW_AD_SHOW_REWARD, show_type.ToString());
    }

    public static void EventOfAD_RewardOver(AD_ShowType show_type)
    {
        ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.SHOW_AD_SHOW_REWARD_SUCCESS, show_type.ToString());
        // Also sends a plain event whose name joins the key and the show type. The key ends in a
        // space, so a type named X yields "SHOW_AD_SHOW_REWARD_SUCCESS _X".
        ABS_SYRODOR_TK.TKEvent(GzTkConstant.SHOW_AD_SHOW_REWARD_SUCCESS + "_" + show_type.ToString());
        String lvAreaStr = Singleton<GameServerData>.Instance.getUserLvAreaOfStr();
        // The map event pairs the player's level-area string with the show type.
        ABS_SYRODOR_TK.TKEventOfMap(GzTkConstant.SHOW_AD_SUCCESS_LV_AREA, lvAreaStr, show_type.ToString());
    }

    public static void EventOfUserUpLv()
    {
        // Sends the highest stage level for StageModeType.SMT_NULL as the value.
        ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.GAME_USER_LV, Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL).ToString());
    }

    /// <summary>
    /// 数据信息展示成功
    /// </summary>
    public static void EventOfAD_InfoShowSuccess()
    {
        ABS_SYRODOR_TK.TKEvent(GzTkConstant.SHOW_AD_INFO_SUCCESS);
    }

    /// <summary>
    /// 数据信息展示失败
    /// </summary>
    public static void EventOfAD_InfoShowFail()
    {
        ABS_SYRODOR_TK.TKEvent(GzTkConstant.SHOW_AD_INFO_FAIL);
    }

    static void EventOfTakeCashOfCatValue(int catValue)
    {
        ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.TK_TAKE_CASH_CAT_VALUE, catValue.ToString());
    }

    public static void EventOfTakeCashSuccess(int catValue)
    {
        ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.TK_TAKE_CASH_SUCCESS, catValue.ToString());
    }

    public static void EventOfTakeCashFail(int errorCode)
    {
        ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.TK_TAKE_CASH_ERROR, errorCode.ToString());
    }

    /// <summary>
    /// 广告加载失败
    /// </summary>
    /// <param name="ad_id"></param>
    /// <param name="code_id"></param>
    /// <param name="message"></param>
    public static void EventOfAD_RewardLoadError(String ad_id, int code_id, String message)
    {
        // Code and message are joined with " _ ", so code 5 with message "timeout" sends "5 _
        // timeout" under the ad id.
        ABS_SYRODOR_TK.TKEventOfMap(GzTkConstant.AD_LOAD_ERROR, ad_id, code_id + " _ " + message);
    }
}
