/// <summary>
/// 角色动作类型。数值是 AniEvent.AllAniName 的下标 (动作名写在后面)，
/// 下标 3 atk2, 4 stand, 5 stand, 16 stand, 17 animation 没有对应的动作类型
/// </summary>
public enum AniType
{
    stand = 0,//stand
    move = 1,//run
    attack = 2,//atk
    moveToNextSta = 6,//run
    hit = 7,//hit
    die = 8,//hit
    showDamage = 9,//showDamage
    showInBattleEffect = 10,//animation
    moveBack = 11,//run
    waitSkillAni = 12,//animation
    useSkillAni = 13,//animation_empty
    turn_role_stop = 14,//stop
    turn_role_run = 15,//run
}
