/*
 * Keeps the formation for one stage mode as MAX_ROLE slots, each a BattleModeVarRoleData whose
 * role_id is -1 when empty. The constructor creates every slot up front, so later code edits slots
 * by index. setNewRolePositionSystem turns a list of role ids into a fresh system through
 * GetBattleModeVarRoleSystem. It then copies every differing slot into this one and returns the
 * changed slots.
 */
using System.Collections.Generic;
/// <summary>
/// 每个角色位置的信息及显示的角色 ID的信息
/// </summary>
public class BattleModeVarRoleSystem : ABS_SystemOfVectorOfLongT<BattleModeVarRoleData>,ABS_SystemItemDataOfLong
{
    public const int MAX_ROLE = 3;
    public StageModeType smt;

    public BattleModeVarRoleSystem()
    {
        for (int i = 0; i < MAX_ROLE;i++ )
        {
            BattleModeVarRoleData rpData = new BattleModeVarRoleData(i);
            this.putData(rpData);
        }
    }

    /// <summary>
    /// Adds a slot at the next position only while size() is below MAX_ROLE. The constructor has
    /// already put MAX_ROLE slots, so on a system built that way this call adds nothing.
    /// </summary>
    public void addBattleModeVarRoleData(int role_lv)
    {

        if (size() < MAX_ROLE)
        {
            BattleModeVarRoleData mvrData = new BattleModeVarRoleData(size(),role_lv);
            this.putData(mvrData);
            return;
        }

    }



    public void addEmptyDataToFull()
    {
        for (int i = this.size(); i < MAX_ROLE; i++)
        {
            this.addBattleModeVarRoleData(-1);
        }
    }



    /// <summary>
    /// Ids go to slots in list order. Slots past the end of the list keep role_id -1 from the
    /// constructor.
    /// </summary>
    public List<BattleModeVarRoleData> setNewRolePositionSystem(int[] roleList)
    {
        List<int> l1 = new List<int>();
        for (int i = 0; i < roleList.Length; i++ )
        {
            l1.Add(roleList[i]);
        }

        BattleModeVarRoleSystem newSystem = GetBattleModeVarRoleSystem(l1);
        return setNewRolePositionSystem(newSystem);
    }


    /// <summary>
    /// 设置自己的角色数据位置，返回变动过的角色数据
    /// </summary>
    /// <param name="system"></param>
    public List<BattleModeVarRoleData> setNewRolePositionSystem(BattleModeVarRoleSystem system)
    {
        StringBuffer sb = new StringBuffer();
        List<BattleModeVarRoleData> list = new List<BattleModeVarRoleData>();
        sb.append("根据BattleModeVarRoleSystem 信息,设置到自己的数据中");
        sb.append(getMessage());
        sb.append("对比");
        sb.append(system.getMessage());
        sb.append("进行赋值");
        // Slots are compared by index. Example: own ids 3,2,1 against 3,5,-1 sets own to 3,5,-1
        // and returns the items for slots 1 and 2. The returned items belong to the passed system,
        // not to this one.
        for (int i = 0; i < system.size();i++ )
        {
            BattleModeVarRoleData old = getItemOfIndex(i);
            BattleModeVarRoleData now = system.getItemOfIndex(i);
            if (system.getItemOfIndex(i).role_id != getItemOfIndex(i).role_id)
            {
                getItemOfIndex(i).role_id = system.getItemOfIndex(i).role_id;
                //需要发送替换协议
                list.Add(system.getItemOfIndex(i));
                sb.append("第" + i + "个 站位信息 不同"+old.position_index+" : "+now.position_index+" : "+old.role_id);
                if(list.Count == 3)
                {
                    break;
                }
            }
        }
        return list;
    }

    public static BattleModeVarRoleSystem GetBattleModeVarRoleSystem(List<int> roleList)
    {
        BattleModeVarRoleSystem system = new BattleModeVarRoleSystem();
        for (int i = 0; i < roleList.Count;i++ )
        {
            system.getItemOfIndex(i).role_id = roleList[i];
        }
        return system;
    }

    /// <summary>
    /// The key is the int value of smt, the stage mode this formation belongs to.
    /// </summary>
    public long getKey()
    {
        return (int)smt;
    }

    public string getMessage()
    {
        return getBaseMessage();
    }
}
