/// <summary>
/// Lazily created single store of the two per-mode progress records, default and match, keyed by
/// mode. It also tracks which mode is current and a pending mode switch. setStageModeType refreshes
/// TurnVarData red dots. setChangeStageMode can ask ViewBattleManager to apply the switch right
/// away.
/// </summary>
public class StageTempSystem : ABS_SystemOfVectorOfLongT<StageTempData>
{
    private static StageTempSystem instance;
    public static StageTempSystem Instance()
    {
        if (instance == null)
        {
            instance = new StageTempSystem();
        }
        return instance;
    }

    

    public StageTempSystem()
    {
        init();
    }

    public void init()
    {
        StageTempData std = new StageTempData();
        std.smt = StageModeType.SMT_DEFAULT;
        this.putData(std);

        std = new StageTempData();
        std.smt = StageModeType.SMT_MATCH;
        this.putData(std);
    }

    public StageTempData getDefaultStage()
    {
        // Key 0 is compared with each record's getKey, which is the int value of its smt.
        return this.getItemOfKey(0);
    }

    public StageTempData getMatchStage()
    {
        return this.getItemOfKey(1);
    }




    public StageTempData getCurStageMode()
    {
        return this.getItemOfKey((int)curStageModeType);
    }

    public StageModeType getCurStageModeType()
    {
        return curStageModeType;
    }

    public int getCurStageModeTypeOfInt()
    {
        return (int)curStageModeType;
    }


    /// <summary>
    /// Holds the enum's zero value until setStageModeType is called.
    /// </summary>
    StageModeType curStageModeType;
    public void setStageModeType(StageModeType smt)
    {
        curStageModeType = smt;
        Singleton<TurnVarData>.Instance.checkRedDot();
    }

    public bool isDefaultStage()
    {
        return curStageModeType == StageModeType.SMT_DEFAULT;
    }

    public bool isMatchStage()
    {
        return curStageModeType == StageModeType.SMT_MATCH;
    }

    public StageTempData getStageItem(StageModeType smt)
    {
        return this.getItemOfKey((int)smt);
    }



    /// <summary>
    /// SMT_NULL means no switch is pending, and clearChangeStageMode sets it back to that value.
    /// </summary>
    StageModeType changeStageMode = StageModeType.SMT_NULL;//当前游戏状态下换了一个模式，替换这个不替换，如果在游戏外替换那就直接替换角色也就好了

public void setChangeStageMode(StageModeType newSmt,bool andChange=true)
{
    changeStageMode = newSmt;
    if (andChange)
    {
        SingletonMono<ViewBattleManager>.Instance.changeStaLogic();
    }
}

public void clearChangeStageMode()
{
    changeStageMode = StageModeType.SMT_NULL;
}

public StageModeType getChangeStageModeType()
{
    return changeStageMode;
}



}
