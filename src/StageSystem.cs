/*
 * Holds the stage configuration for one mode, keyed by that mode's int value. Its main stages are
 * keyed by stage_id.
 */
using LitJson;

//负责一种关卡模式的配置

public class StageSystem : ABS_SystemOfVectorOfLongT<StageItem>, ABS_SystemItemDataOfLong
{
    public StageModeType smt;

    public long getKey()
    {
        return (int)smt;
    }

    public string getMessage()
    {
        return getBaseMessage();
    }

    /// <summary>
    /// Returns null when the main stage is missing. For a missing sub-stage, the result is whatever
    /// getItemOfKey returns.
    /// </summary>
    public StageSubItem getStageSubItem(int stageID, int stageSubID)
    {
        StageItem si = getItemOfKey(stageID);
        if (si != null)
        {
            return si.getItemOfKey(stageSubID);
        }
        return null;
    }

    public StageItem getStageItem(int stageID)
    {
        return getItemOfKey(stageID);
    }
}
