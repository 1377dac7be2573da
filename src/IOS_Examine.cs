/*
 * Answers review-mode queries for the rest of the game. IsIOSExamine, isExamineOfServerEditor and
 * IsExamine always return false, so NotIOSExamine always returns true, and none of them reads
 * FLAG_FORCE_IOS_EXAMINE. Only ServerEditorIsEffective depends on data: it returns true only when
 * GameServerData.ServerEditor is neither null nor empty.
 */
using UnityEngine;

/// <summary>
/// 审核用的接口
/// </summary>
public class IOS_Examine
{
    /// <summary>
    /// 强制使用ios审核模式 的标记
    /// </summary>
    public static bool FLAG_FORCE_IOS_EXAMINE = false;

    /// <summary>
    /// 非ios审核模式
    /// </summary>
    /// <returns></returns>
    public static bool NotIOSExamine()
    {
        return !IsIOSExamine();
    }

    /// <summary>
    /// 是否是iso审核模式
    /// </summary>
    /// <returns></returns>
    public static bool IsIOSExamine()
    {
        return false;
    }
    
    public static bool isExamineOfServerEditor()
    {
        return false;
    }

    /// <summary>
    /// 服务器编辑器是否有效
    /// </summary>
    /// <returns></returns>
    public static bool ServerEditorIsEffective()
    {
        bool onLogic = Singleton<GameServerData>.Instance.ServerEditor != null;

        if (onLogic)
        {
            onLogic = Singleton<GameServerData>.Instance.ServerEditor.Length > 0;
        }

        return onLogic;
    }

    public static bool IsExamine()
    {
        return false;
    }
}
