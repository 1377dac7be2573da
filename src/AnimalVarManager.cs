/*
 * Singleton holding one AnimalVarSystem per stage mode, each stored under its mode's int value.
 * The constructor creates the SMT_DEFAULT and SMT_MATCH systems. Lookups use either the current
 * stage mode or the literal keys 0 and 1, and those literals match only while the modes keep those
 * values.
 */
using UnityEngine;

public class AnimalVarManager : ABS_SystemOfVectorOfLongT<AnimalVarSystem> {
    private static AnimalVarManager instance;
    public static AnimalVarManager Instance()
    {
        if (instance == null)
        {
            instance = new AnimalVarManager();
        }
        return instance;
    }
    public AnimalVarManager():base()
    {
        init();
    }

    public void init()
    {
        AnimalVarSystem avs = new AnimalVarSystem(StageModeType.SMT_DEFAULT);
        putData(avs);
        avs = new AnimalVarSystem(StageModeType.SMT_MATCH);
        putData(avs);
    }


    public AnimalVarSystem getCurStageAniamlVarSystem()
    {
        // The current mode is read from StageTempSystem on every call.
        return getItemOfKey((int)StageTempSystem.Instance().getCurStageModeType());
    }

    public AnimalVarSystem getDefaultStageAniamlVarSystem()
    {
        return getItemOfKey(0);
    }

    public AnimalVarSystem getMatchStageAniamlVarSystem()
    {
        return getItemOfKey(1);
    }

    public AnimalVarSystem getAniamlVarSystem(StageModeType smt)
    {
        return getItemOfKey((int)smt);
    }

    /// <summary>
    /// 取当前选择的动物
    /// </summary>
    /// <returns></returns>
    public AnimalVarItem getCurSelectAnimal()
    {
        // Takes the selected animal id from GameTempData's current stage item.
        return getCurStageAniamlVarSystem().getAnimalOfID(Singleton<GameTempData>.Instance.getCurStageTempItem().getCurSelectBuyAnimalID());
    }

 
    /// <summary>
    /// 检测解锁
    /// </summary>
    public void checkUnlock()
    {
        // Each system unlocks against the max level of its own mode.
        for (int i = 0; i < size(); i++)
        {
            getItemOfIndex(i).checkUnlock();
        }
    }
}
