/*
 * A team is an ordered list of BattleRole keyed by position, and is itself keyed by its TeamType.
 * reSetData rebuilds it from the active StageTempData: the self team is patched slot by slot
 * against the stage's role lineup, reusing existing role objects, while the enemy team is cleared
 * and refilled with the current sub-stage's boss. AddRole stamps the team and the next position on
 * a role before storing it.
 */
using System;
using UnityEngine;

[Serializable]
public class BattleTeam : ABS_SystemOfVectorOfLongT<BattleRole>, ABS_SystemItemDataOfLong
{
    public TeamType teamID = TeamType.TT_NULL;

    public BattleTeam(TeamType tt)
    {
        this.teamID = tt;
    }

    public long getKey()
    {
        return (int)teamID;
    }

    public string getMessage()
    {
        return "小队ID" + teamID + getBaseMessage();
    }

    public void AddRole(BattleRole br)
    {

        br.teamID = teamID;
        // Position is the count before insertion, so roles added to an empty team get 0, 1, 2 in
        // order.
        br.role_position = size();
        putData(br);
    }

    public BattleRole getNextLiveBattleRole(int index)
    {
        // Scans only slots after index, with no wraparound; returns null when no later role is
        // alive.
        for (int i = index + 1; i < size(); i++)
        {
            if (getItemOfIndex(i).isLive())
            {
                return getItemOfIndex(i);
            }
        }
        return null;
    }

    public void reSetData()
    {
        if (teamID == TeamType.TT_SELF)
        {
            reSetDataOfSelfTeam();
        }
        else
        {
            reSetDataOfEnemyTeam();
        }

    }

    private void reSetDataOfSelfTeam()
    {
        reSetDataOfSelfTeamNew();
    }
    private void reSetDataOfSelfTeamNew()
    {
        //根据临时站位 关卡数据进行
        StageTempData stageTempData = StageTempSystem.Instance().getCurStageMode();

        int role_id;

        StringBuffer message = new StringBuffer();
        message.append("战斗: 站位数据 ");

        message.append("根据临时的站位数据,重新设置小队位置及角色数据");
        for (int i = 0; i < stageTempData.battleRolePositionSystem.size(); i++)
        {

            BattleRole curBr = getItemOfIndex(i);
            role_id = stageTempData.battleRolePositionSystem.getItemOfIndex(i).role_id;

            // No role at this slot yet: one is created and appended, landing at position i because
            // slots fill in order.
            if (curBr == null)
            {
                curBr = new BattleRole(role_id, TeamType.TT_SELF, role_id);
                //初始化每个角色属性
                curBr.initProperty();
                AddRole(curBr);
                message.append("第" + i + " 个角色信息首次设置, 新的数据是 位置是 " + curBr.role_position + " 角色ID " + role_id + " 唯一ID " + curBr.role_only_id);
                continue;
            }
            //如果角色没变更一样
            if (curBr.role_id == role_id)
            {
                message.append("第 " + i + "个角色没变,不管");
                curBr.initProperty();
                continue;
            }

            BattleRole newBr = new BattleRole(role_id, TeamType.TT_SELF, role_id);
            // The slot's object is reused and only its identity swapped, so anything holding this
            // BattleRole sees the new role, with the freshly drawn unique id.
            curBr.setNewData(newBr);

            curBr.initProperty();
            message.append("第" + i + " 个角色信息变更, 新的数据是 位置是 " + curBr.role_position + " 角色ID " + role_id + " 唯一ID " + curBr.role_only_id);
        }
    }

    private void reSetDataOfSelfTeamOld()
    {
        //根据临时站位 关卡数据进行
        StageTempData stageTempData = StageTempSystem.Instance().getCurStageMode();

        clear();

        int role_id;

        StringBuffer message = new StringBuffer();

        message.append("根据临时的站位数据,重新设置小队位置及角色数据");
        for (int i = 0; i < stageTempData.battleRolePositionSystem.size(); i++)
        {
            role_id = stageTempData.battleRolePositionSystem.getItemOfIndex(i).role_id;

            BattleRole br = new BattleRole(role_id, TeamType.TT_SELF, role_id);
            br.initProperty();

            AddRole(br);
            message.append("第" + i + " 个角色位置是 " + br.role_position + " 角色ID " + role_id + " 唯一ID " + br.role_only_id);
        }

        UnityEngine.Debug.LogError(message.getMessage());
    }

    private void reSetDataOfEnemyTeam()
    {
        //根据临时站位 关卡数据进行
        StageTempData stageTempData = StageTempSystem.Instance().getCurStageMode();

        // The enemy team is emptied and given one role, the current sub-stage's boss at position
        // 0, with boss_lv as its level.
        clear();

        BattleRole br = new BattleRole(stageTempData.getCurStageSubItem().role_id, teamID, stageTempData.getCurStageSubItem().boss_lv);


        //如果该小队不是我方小队,则AI怪物属性来自临时数据
        if (teamID == TeamType.TT_SELF)
        {
            br.initProperty();
        }
        else
        {
            br.initPropertyOfEnemy(stageTempData);
        }

        AddRole(br);
    }
}
