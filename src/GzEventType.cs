/// <summary>
/// 战斗事件键
/// </summary>
public static class GzEventType
{
    public const int BattleEnemyDie = GzEventConstant.E_LOGIC_BATTLE_ENEMY_DIE;//敌方死亡
    public const int BattleLost = GzEventConstant.E_LOGIC_SHOW_BATTLE_LOST;//战斗失败 参数为BOSS对话
    public const int ShowBattleBossStateNode = GzEventConstant.E_LOGIC_BATTLE_BOSS_WARNING;//进入BOSS关 BOSS警告
    public const int BattleReSetStage = GzEventConstant.E_LOGIC_BATTLE_MEET_BOSS;//BOSS失败 显示挑战BOSS
    public const int BattleADBossStart = GzEventConstant.E_LOGIC_BATTLE_SHOW_AD_BUFF;//广告加成开始
    public const int BattleADSpeedOver = GzEventConstant.E_LOGIC_BATTLE_HIDE_AD_BUFF;//广告加成结束
    public const int BattleInNewStageBegin = GzEventConstant.E_INIT_MAP;//新战斗场景创建后 初始化地图
    public const int BattleInNewStageMode = GzEventConstant.E_LOGIC_CHANGE_STAGE_MODE;//切换模式后 刷新栏位、货币、按钮和商店
    public const int RefreshCardMenu = 40108;//刷新卡牌
}
