/*
 * Colour tables indexed by a log level's or log type's integer value, plus a title for each log
 * type, used when step-log entries are formatted.
 */
using UnityEngine;

public class GzDebug_Constant
{
    public static Color[] LOG_LV_COLOR = new Color[]
    {
        Color.white,
        Color.green,
        Color.blue,
        Color.yellow,
        new Color(1f, 0.49803922f, 0.15294118f),
        Color.red
    };

    public static Color[] LOG_TYPE_COLOR = new Color[]
    {
        Color.black,
        new Color(1f, 1f, 0.5019608f),
        new Color(1f, 0.5f, 1f),
        new Color(0.5f, 1f, 1f),
        new Color(0.5f, 1f, 0.5019608f),
        new Color(1f, 0.5f, 0.7529412f),
        Color.black
    };

    public static string GetTitleOf(LOG_TYPE type)
    {
        string[] titles = new string[] { "", "回合数据 ", "战斗 ", "战斗: 站位数据 ", "战斗 步骤 ", "战斗: 动作 ", "其他" };
        // Values of 7 or more get the unknown-title string; a negative value would throw.
        if ((int)type >= titles.Length)
        {
            return "未知标题";
        }
        return titles[(int)type];
    }
}
