/*
 * Holds one stage's list of rounds, keyed by packing the stage and sub-stage ids into a single
 * long so the registry can look it up.
 */
using UnityEngine;

public class BattleParamStage : ABS_SystemOfVectorOfLongT<BattleParamRound>,ABS_SystemItemDataOfLong
{

    public int stage_id;
    public int stage_sub_id;

    public BattleParamStage(int _stage_id,int _stage_sub_id)
    {
        stage_id = _stage_id;
        stage_sub_id = _stage_sub_id;
    }


    public long getKey()
    {
       return getKey(stage_id, stage_sub_id);
    }

    public static long getKey(int _stage_id,int _stage_sub_id)
    {
        // Keys stay distinct only while the sub id is 0 to 99; for example, stage 3 and sub 7 give
        // 307.
        return _stage_id * 100 + _stage_sub_id;
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("关卡" + stage_id + ":" + stage_sub_id);
        sb.append(getBaseMessage());
        return sb.getMessage();
    }
}
