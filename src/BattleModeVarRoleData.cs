/// <summary>
/// 对每个 stageMode 统一格式，完全统一
/// </summary>
public class BattleModeVarRoleData : ABS_SystemItemDataOfLong
{
    public int position_index;//角色位置，这个之后方便读取   
    /// <summary>
    /// A value of -1 marks an empty slot. isHasRole tests exactly that value, and the one-argument
    /// constructor leaves it in place.
    /// </summary>
    public int role_id=-1;//此位置角色的ID
    public BattleModeVarRoleData(int _position)
    {
        this.position_index = _position;
    }

    public BattleModeVarRoleData(int _position, int _role_id)
    {
        this.position_index = _position;
        this.role_id = _role_id;
    }

    /// <summary>
    /// Keyed by slot position, so each slot is found by its index rather than by the role in it.
    /// </summary>
    public  long getKey()
    {
        return position_index;
    }

    public string getMessage()
    {
        return "位置" + position_index + "的角色是" + role_id;
    }

    public bool isHasRole()
    {
        return role_id!=-1;
    }

    /// <summary>
    /// Looks up the self team in BattleManager at this slot's position, whether or not role_id is
    /// set.
    /// </summary>
    public BattleRole getBattleRoleData()
    {
        return Singleton<BattleManager>.Instance.getBattleTeamOfIndex((int)TeamType.TT_SELF).getItemOfIndex(this.position_index);
    }
}
