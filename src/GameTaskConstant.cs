/*
 * Holds the integer codes shared by the task code: sign-in states, the task states that
 * GameTaskVarItem moves through (unfinished, claimable, claimed), and older task-type codes with a
 * display name and a number for each.
 */
using UnityEngine;
/// <summary>
/// 签到状态
/// </summary>
public class GameTaskConstant
{
    

    
    /// <summary>
    /// 今日没有签到
    /// </summary>
    public const int SS_NO_SIGN = 0;

    /// <summary>
    /// 今日可以进行签到
    /// </summary>
    public const int SS_SIGN = 1;

    /// <summary>
    /// 今日签到过了
    /// </summary>
    public const int SS_SIGN_OVER = 2;

    /// <summary>
    /// 今日还没到签到时间
    /// </summary>
    public const int SS_NOT_DAY = 4;

    //任务状态
    /// <summary>
    /// 未完成
    /// </summary>
    public const int TS_NO_COMPLETE = 0;

    /// <summary>
    /// 已完成 可领取
    /// </summary>
    public const int TS_COMPLETE = 1;

    /// <summary>
    /// 已领取
    /// </summary>
    public const int TS_GET_OVER = 2;


    //任务类型 已废弃 使用TaskSubType
    public const int TTS_NULL = 0;
    public const int TTS_NEW_LV = 1;
    public const int TTS_COMBO_ANIMAL = 2;
    public const int TTS_OPEN_BOX = 3;
    public const int TTS_BUY_ANIMAL = 4;

    public const int TTS_REWARD_AD = 5;

    public const int TTS_ANIMAL_1_5 = 6;

    public const int TTS_FULL_COLUMN = 7;

    public const int TTS_RECOVERY = 8;

    public const int TTS_OFF_LINE_AD = 9;


    public const int TTS_LOGIN = 10;



    /// <summary>
    /// Ten names in the same order as the codes TTS_NEW_LV to TTS_LOGIN, so a name sits at its code
    /// minus one; taskValue below gives a number for each position.
    /// </summary>
    public static string[] taskName = new string[] {"合成新等级",
"合成3个动物",
"打开宝箱",
"买动物",
"看视频",
"五猪同场",
"动物满",
"回收动物",
"看离线视频",
"每日登录" };

    //每个任务中间值
    public static int[] taskValue = new int[] { 1,3,3,5,10,1,1,3,3,1 };
}
