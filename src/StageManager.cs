//负责比赛场模式 与 普通模式 的关卡配置

public class StageManager : ABS_SystemOfVectorOfLongT<StageSystem>
{
    private static StageManager instance;
    public static StageManager Instance()
    {
        if (instance == null)
        {
            instance = new StageManager();
        }
        return instance;
    }

    /// <summary>
    /// Default mode goes in first and match mode second. getDefaultStageSystem and
    /// getMatchStageSystem read by these positions, so this order must hold.
    /// </summary>
    public StageManager()
    {
        StageSystem ss = new StageSystem();
        ss.smt = StageModeType.SMT_DEFAULT;
        this.putData(ss);

        ss = new StageSystem();
        ss.smt = StageModeType.SMT_MATCH;
        this.putData(ss);
    }

    /// <summary>
    /// Sets isBoss on the last sub-stage of every stage in both modes. Unless it is set elsewhere,
    /// StageSubItem.isBoss stays false until this runs, and the stage flow reads that flag.
    /// </summary>
    public void checkBossStage()
    {
        for (int p = 0; p < size(); p++)
        {
            StageSystem sStem = getItemOfIndex(p);
            for(int i = 0 ; i < sStem.size();i++)
            {
                sStem.getItemOfIndex(i).getLastItem().isBoss = true;
            }
        }
    }

    public StageSystem getDefaultStageSystem()
    {
        return getItemOfIndex(0);
    }

    public StageSystem getMatchStageSystem()
    {
        return getItemOfIndex(1);
    }




}
