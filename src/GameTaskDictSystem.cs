/*
 * One list of task definitions for a single task type, found by its manager through the type's
 * integer value used as key.
 */
using UnityEngine;

public class GameTaskDictSystem : ABS_SystemOfVectorOfLongT<GameTaskDictItem>, ABS_SystemItemDataOfLong
{
    /// <summary>
    /// 当前子系统执行类型 每日系统  活跃系统 一级系统
    /// </summary>
    public TaskType task_system_type = TaskType.TT_NULL;

    public long getKey()
    {
        return (int)task_system_type;
    }

    public string getMessage()
    {
        return "当前系统类型为" + this.task_system_type.ToString()+ getBaseMessage();
    }
}
