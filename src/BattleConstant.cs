/*
 * Holds battle-wide constants and values that can be changed at run time. GetNextTeam switches the
 * acting side between the two teams.
 */
using UnityEngine;




public class BattleConstant
{
    /// <summary>
    /// 等待 胜利时间
    /// </summary>
    public const float TIME_BATTLE_WIN_WAIT = 2.5f;
    /// <summary>
    /// Self and enemy swap with each other. Any other value, such as a team that was never set, is
    /// logged and passed to GzBaseDebug.ThrowError, and TT_NULL is returned if that call comes
    /// back.
    /// </summary>
    public static TeamType GetNextTeam(TeamType tt)
    {
        if(tt == TeamType.TT_ENEMY)
        {
            return TeamType.TT_SELF;
        }else if(tt == TeamType.TT_SELF)
        {
            return TeamType.TT_ENEMY;
        }else{
            Debug.LogError("出错");
            GzBaseDebug.ThrowError("小队信息未初始化");
        }
        return TeamType.TT_NULL;
    }

    public static float TIME_ATTACK_AUDIO_DELAY = 0.2f;
    public const float ROLE_ACTION_WAIT_TIME = 0.25f;

    public static float TIME_QUICK_HIT = 3;



    /// <summary>
    /// 角色死亡特效时间
    /// </summary>
    public static float DIE_EFECT_TIME = 0.3f;

    /// <summary>
    /// 单次攻击伤害频率
    /// </summary>
    public static float attack_multiple_time = 0.15f;
    public const int NOT_ID = -1;

    //上阵角色数量
    public const int BATTLE_ROLE_COUNT = BattleModeVarRoleSystem.MAX_ROLE;

}
