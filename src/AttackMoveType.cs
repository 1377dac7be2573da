/// <summary>
/// 攻击时的移动方式 (表 tb_z_client_battle_info 第 11 列，0 为原地攻击)
/// </summary>
public enum AttackMoveType
{
    MOVE_TO_FACE = 1,//移动到对方面前
}
