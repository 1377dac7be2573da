public class SoundConstant
{
        /// <summary>
        /// 默认声音
        /// </summary>
        public const int SK_DEFAULT = 1;
    /// <summary>
    /// 基础事件
    /// </summary>
    public const int SK_D_BACK = 8;
	/// <summary>
	/// 按钮
	/// </summary>
	public const int SK_D_BTN = 1;
	/// <summary>
	/// 获得新物品
	/// </summary>
	public const int SK_D_GET_NEW_PROP = 2;
	/// <summary>
	/// 滑动露珠
	/// </summary>
	public const int SK_D_TURN = 3;
	/// <summary>
	/// 开始滑动
	/// </summary>
	public const int SK_D_TURN_BEGIN = 31;
	/// <summary>
	/// 遇到BOSP
	/// </summary>
	public const int SK_D_MEET_BOSS = 106;

	/// <summary>
	/// 战斗胜利
	/// </summary>
	public const int SK_D_BATTLE_WIN = 101;
	/// <summary>
	/// 战斗失败
	/// </summary>
	public const int SK_D_BATTLE_LOST = 102;
	/// <summary>
	/// 战斗自己死亡
	/// </summary>
	public const int SK_D_BATTLE_SELF_DIE = 103;
	/// <summary>
	/// 战斗BOSS死亡
	/// </summary>
	public const int SK_D_BATTLE_BOSS_DIE = 104;
	/// <summary>
	/// 战斗复活
	/// </summary>
	public const int SK_D_RELIVE = 105;
	/// <summary>
	/// 连击
	/// </summary>
	public const int SK_D_COMBO = 4;

	/// <summary>
	/// 出售
	/// </summary>
	public const int SK_D_SELL = 5;

	/// <summary>
	/// 合成
	/// </summary>
	public const int SK_D_BUY = 6;

	/// <summary>
	/// 生成露珠
	/// </summary>
	public const int SK_COLUMN_PRODUCE = 7;

	/// <summary>
	/// 技能的声音
	/// </summary>
	public const int SK_D_BATTLE_SKILL = 9;





}
