/// <summary>
/// 任务界面的事件键
/// </summary>
public static class GzEventKeyConfig
{
    public const int gc_update_solita_task_item_two = GzEventConstant.E_REFRESH_TASK;//刷新任务
    public const int gc_update_solita_task_item_three = GzEventConstant.E_REFRESH_ACTIVE;//刷新活跃
}
