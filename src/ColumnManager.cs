/*
 * Holds the two board data sets, one for the default stage and one for the match stage, and
 * returns whichever the current stage mode selects. A lazily created singleton exposes them, and a
 * loaded manager can replace it.
 */
using UnityEngine;

public class ColumnManager
{
    static ColumnManager instance;
    public ColumnSystem defaultColumnSystem = new ColumnSystem();
    public ColumnSystem matchColumnSystem = new ColumnSystem();
    public ColumnManager()
    {
        // init replaces both field-initialised systems and tags each with its stage mode.
        init();
    }
    public static ColumnManager Instance()
    {
        if (instance == null)
        {
            instance = new ColumnManager();
        }
        return instance;
    }
    public void init()
    {
        defaultColumnSystem = new ColumnSystem();
        defaultColumnSystem.setStageModeType(StageModeType.SMT_DEFAULT);

        matchColumnSystem = new ColumnSystem();
        matchColumnSystem.setStageModeType(StageModeType.SMT_MATCH);

    }
    public static void setManagerData(ColumnManager value)
    {
        // Replaces the singleton wholesale, so systems fetched before this call go stale.
        instance = value;
    }

    public ColumnSystem getDefaultStageColumnSystem()
    {
        return defaultColumnSystem;
    }
    public ColumnSystem getMatchStageColumnSystem()
    {
        return matchColumnSystem;
    }
    public ColumnSystem getCurColumnSystem()
    {
        // The current system is chosen on every call, so the result follows stage switches.
        if (StageTempSystem.Instance().isDefaultStage())
        {
            return defaultColumnSystem;
        }
        else
        {
            return matchColumnSystem;
        }
    }

    public int getCurSelectAnimalID() {
        return Singleton<GameTempData>.Instance.getCurStageTempItem().getCurSelectBuyAnimalID();
    }
    public bool setAccelerateTime(int value)
    {
        // Always returns false; nothing is changed.
        return false;
    }

    public BattleModeVarRoleSystem getCurStageBattleRole()
    {
        return getCurColumnSystem().getCurStageBattleRole();
    }

}
