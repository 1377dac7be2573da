/*
 * Keeps battle-wide state in a singleton: two teams created up front, a flag for the ad boss buff,
 * and the role lineup last applied. Teams are fetched by TeamType cast to an int and passed to
 * getItemOfIndex, so the self and enemy getters rely on that cast matching each team's index.
 * checkSelfTeamData compares the current stage mode's lineup against curRolePosition to see
 * whether anything differs.
 */
using System.Collections.Generic;
using TableTool;
using UnityEngine;

public class BattleManager : Singleton<BattleManager>
{
    public bool hasAdBossBuff;
    public DefaultSystemOfVectorOfLong<BattleTeam> battleTeam = new DefaultSystemOfVectorOfLong<BattleTeam>();

    public BattleModeVarRoleSystem curRolePosition = new BattleModeVarRoleSystem();

    public BattleManager()
    {
        BattleTeam bt;
        //初始化2支小队
        for (int i = 0; i < 2; i++)
        {
            bt = new BattleTeam((TeamType)i);
            battleTeam.putData(bt);
        }
    }

    public bool isADBossBuff()
    {
        return hasAdBossBuff;
    }

    public void initData()
    {
    }

    public string getMessageOfBattleData()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("共" + battleTeam.size() + "个队");
        sb.append(battleTeam.getBaseMessage());
        return sb.getMessage();
    }

    public BattleTeam getBattleTeamOfSelf()
    {
        return getBattleTeamOfIndex(TeamType.TT_SELF);
    }
    public BattleTeam getBattleTeamOfEnemy()
    {
        return getBattleTeamOfIndex(TeamType.TT_ENEMY);
    }

    public BattleTeam getBattleTeamOfIndex(TeamType teamID)
    {
        return getBattleTeamOfIndex((int)teamID);
    }

    public BattleTeam getBattleTeamOfIndex(int index)
    {
        return battleTeam.getItemOfIndex(index);
    }

    public void checkSelfTeamData()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("检测自己小队成员");
        BattleTeam bt = getBattleTeamOfIndex(0);

        BattleModeVarRoleSystem variableRoleList = getCurBattleRoleListOfColumn();

        // Returns the entries that differ between curRolePosition and the stage lineup; an empty
        // list is treated as no change.
        List<BattleModeVarRoleData> bcList = curRolePosition.setNewRolePositionSystem(variableRoleList);

        if (bcList.Count == 0)
        {
            sb.append("成员完成一样,不需要改变");
            return;
        }

        sb.append("成就有" + bcList.Count + "个不一样的,需要改变");
    }
    public BattleModeVarRoleSystem getCurBattleRoleListOfColumn()
    {
        return getCurStageModeStageData().battleRolePositionSystem;
    }
    public StageTempData getCurStageModeStageData()
    {
        // The active stage mode type, cast to int, is the key, so this returns the StageTempData
        // of whichever mode is current.
        return StageTempSystem.Instance().getItemOfKey((int)StageTempSystem.Instance().getCurStageModeType());
    }
    public BattleModeVarRoleSystem getCurRolePositionSystem()
    {
        return curRolePosition;
    }
}
