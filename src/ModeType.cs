/// <summary>
/// 关卡模式的别名
/// </summary>
public static class ModeType
{
    public const StageModeType MT_ORDINARY = StageModeType.SMT_DEFAULT;//普通关卡
}
