/*
 * Tracks whose turn it is in battle: the acting team, the slot index of the acting role and the
 * round number. nextAction moves this pointer through BattleManager's live roles and switches
 * teams when the current one yields no role. It then writes a debugging trace of the self team's
 * view slots. reSetData puts the pointer back to the first self slot.
 */
using UnityEngine;
using System;
using LitJson;

[System.Serializable]
public class BattleRoundData : Singleton<BattleRoundData>
{
    public int curRound = 1;//当前战斗回合
    public TeamType curActionTeam;//当前行动队伍
    public int curActionIndex;//当前行动角色
    public bool nextAction()
    {
        StringBuffer sb = new StringBuffer();
        bool next = false;
        sb.append("查找下一个行动角色");
        sb.append("当前是 " + curActionTeam + " 队的第" + curActionIndex + "个角色行动 , 准备查找下一个角色");
        // Asks the current team for its next live role from curActionIndex. A null result means
        // the current team has no role to act, so the turn passes to the other team.
        BattleRole role = Singleton<BattleManager>.Instance.getBattleTeamOfIndex((int)curActionTeam).getNextLiveBattleRole(curActionIndex);
        if (role == null)
        {
            curActionTeam = nextTeam();
            sb.append("没有可行动角色,换下一个队" + curActionTeam);
            // The other team is searched with -1 rather than the old index, which belonged to the
            // previous team. If neither team yields a role, curActionIndex becomes -1 and the
            // method returns false.
            role = Singleton<BattleManager>.Instance.getBattleTeamOfIndex((int)curActionTeam).getNextLiveBattleRole(-1);
            if (role == null)
            {
                curActionIndex = -1;
                sb.append("对面 的小队, 没有可行动的角色");
            }
            else
            {
                curActionIndex = role.role_position;
                next = true;
                sb.append("下一个队应移动角色应为 位置:" + role.role_position + "的 角色ID:" + role.role_id);
                sb.append("生命为" + role.curBlood);
                if (SingletonMono<ViewBattleManager>.Instance.getViewBattleRole(Singleton<BattleRoundData>.Instance.curActionTeam, Singleton<BattleRoundData>.Instance.curActionIndex).isDie())
                {
                    sb.append(" 角色死亡 ");
                }
            }
        }
        else
        {
            curActionIndex = role.role_position;
            sb.append("有可行动角色 是" + curActionIndex + "位置的角色" + role.getShorBattleMessage());
            next = true;
        }
        // After this call, the code only builds a trace of the self team's slots and logs errors.
        // It changes neither the turn fields nor the result.
        SingletonMono<ViewBattleManager>.Instance.checkViewRoleDataLegal(true);
        sb = new StringBuffer();
        ViewBattleOfTeam vt = SingletonMono<ViewBattleManager>.Instance.getViewBattleTeam(TeamType.TT_SELF);
        sb.append("我方小队信息");
        for(int i = 0 ; i < vt.rolePositionList.Count;i++)
        {
            ViewBattleRolePosition ss1 = vt.rolePositionList[i];
            sb.append("第" + i + "个位置" + ss1.role_id + ":" + ss1.hasRole());
            if (ss1.hasRole())
            {
                sb.append(ss1.viewBattleRole.viewBlood.curBlood);
                sb.append("" + ss1.viewBattleRole.index+":"+ss1.viewBattleRole.battleRoleData.role_position);
                sb.append(ss1.viewBattleRole.battleRoleData.getShorBattleMessage());
                if (!ss1.isLive())
                {
                    // Logs when the slot chosen to act on the self side shows a dead role. It
                    // compares the chosen role with that slot's battle data by reference.
                    if (ss1.viewBattleRole.index == curActionIndex && curActionTeam == TeamType.TT_SELF)
                    {
                        Debug.LogError("可能要出错了");
                        Debug.LogError("可能要出错了");
                        Debug.LogError("可能要出错了");
                        Debug.LogError("可能要出错了");
                        Debug.LogError("可能要出错了");
                        Debug.LogError((object)role == (object)ss1.viewBattleRole.battleRoleData);
                    }
                }
            }
        }
        
        return next;
    }
    TeamType nextTeam()
    {
        // Maps an underlying value of 0 to 1 and 1 to 0, so it relies on the two teams having
        // those values. BattleConstant.GetNextTeam does the same switch by name.
        return (TeamType)(1 - (int)curActionTeam);
    }
    /// <summary>
    /// curRound is left unchanged.
    /// </summary>
    public void reSetData()
    {
        curActionTeam = TeamType.TT_SELF;
        curActionIndex = 0;
    }
    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }


}
