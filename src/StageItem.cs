/*
 * One main stage from configuration, keyed by stage_id and holding its sub-stages keyed by
 * stage_sub_id. The last stored sub-stage is treated as the boss stage.
 */
using LitJson;

public class StageItem : ABS_SystemOfVectorOfLongT<StageSubItem>, ABS_SystemItemDataOfLong
{
    public int id;//数据库ID
    public int stage_id;//关卡ID


    public long getKey()
    {
        return stage_id;
    }

    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }


    public StageSubItem getBossStage()
    {
        return getLastItem();
    }

    public bool isBossSubStage(int sub_id)
    {
        return getLastItem().stage_sub_id == sub_id;
    }
}
