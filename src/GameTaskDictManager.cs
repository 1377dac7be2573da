/*
 * Holds the task definitions as two GameTaskDictSystem lists keyed by task type, built empty when
 * the single instance is first made. Key 0 holds the daily tasks and key 1 the active tasks.
 * GameTaskVarManager copies this structure when it is constructed, so the lists must be filled
 * before then.
 */
using UnityEngine;

public class GameTaskDictManager : ABS_SystemOfVectorOfLongT<GameTaskDictSystem>
{
    /// <summary>
    /// 单例
    /// </summary>
    private static GameTaskDictManager instance;

    public GameTaskDictManager() {
        initOfStruct();
    }

    public static GameTaskDictManager Instance() {
        if (instance == null)
        {
            instance = new GameTaskDictManager();
        }

        return instance;
    }

    /// <summary>
    /// 获取每日任务的 字典数据
    /// </summary>
    /// <returns></returns>
    public GameTaskDictSystem getTaskDictSystemOfDay()
    {
        return getItemOfKey(0);
    }

    /// <summary>
    /// 获取活跃任务的 字典数据
    /// </summary>
    /// <returns></returns>
    public GameTaskDictSystem getTaskDictSystemOfActive()
    {
        return getItemOfKey(1);
    }

    /// <summary>
    /// 根据类型获取 字典数据
    /// </summary>
    /// <returns></returns>
    public GameTaskDictSystem getTaskDictSystemOfType(int maintype)
    {
        return getItemOfKey(maintype);
    }


    public void initOfStruct()
    {
        // Clearing first means a second call drops every loaded task definition.
        this.clear();

        //1创建当日子系统
        for (int i = 0; i < 2; i++)
        {
            GameTaskDictSystem taskDictSystem = new GameTaskDictSystem();
            // The loop index doubles as the TaskType value, giving the keys 0 and 1 that
            // getItemOfKey uses.
            taskDictSystem.task_system_type = (TaskType)i;
            putData(taskDictSystem);
        }
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("共有"+size()+"个系统");
        for (int i = 0; i < size(); i++)
        {
            sb.append("第"+i+ "个系统信息为"+ getItemOfIndex(i).getMessage());
        }
        return sb.getMessage();
    }
}
