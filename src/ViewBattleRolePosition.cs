/*
 * Holds one team slot: its position, its team, its role id and the role view placed there. A
 * role_id of -1 marks an empty slot. setViewRole keeps role_id and viewBattleRole in step, and
 * destroyView empties the slot through it.
 */
using UnityEngine;


/// <summary>
/// 展示层每个位置的角色信息，角色ID由小队进行初始化设置
/// </summary>
public class ViewBattleRolePosition
{
    public TeamType teamID;
    public int position;
    public int role_id = -1;
    public ViewBattleOfRole viewBattleRole;

    public ViewBattleRolePosition(int _position, TeamType _teamID)
    {
        position = _position;
        teamID = _teamID;
    }
    /// <summary>
    /// Only role_id is compared; it starts at -1 until setViewRole first runs.
    /// </summary>
    public bool hasRole()
    {
        return role_id != -1;
    }
    /// <summary>
    /// 消除该节点内容
    /// </summary>
    public void destroyView()
    {
        if (viewBattleRole != null)
        {
            viewBattleRole.destroyView();
        }
        setViewRole(null);
    }
    public void setViewRole(ViewBattleOfRole vbr)
    {
        if (vbr != null)
        {
            // vbr.battleRoleData must already be set, as the role id is read from it.
            role_id = vbr.battleRoleData.role_id;
        }
        else
        {
            role_id = -1;
        }
        viewBattleRole = vbr;
    }
    public bool isLive()
    {
        // A slot is live only when it holds a view and that view reports itself alive.
        return viewBattleRole != null && viewBattleRole.isLive();
    }
    /// <summary>
    /// 获得当前位置的造型robot对象
    /// </summary>
    public ViewBattleOfRole getViewBattleRole()
    {
        return viewBattleRole;
    }
    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("角色ID" + role_id + "viewROle isNull " + (viewBattleRole==null));
        return sb.getMessage();
    }
}
