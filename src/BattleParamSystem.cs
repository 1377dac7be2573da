/*
 * A single stage registry that is created on the first call to Instance, which then returns that
 * same object every time.
 */
using UnityEngine;

public class BattleParamSystem : ABS_SystemOfVectorT<BattleParamStage>
{
    private static BattleParamSystem instance;

    public static BattleParamSystem Instance()
    {
        if (instance==null)
        {
            instance =new BattleParamSystem();
        }

        return instance;
    }



    public static void PutBattleParam(BattleParam param)
    {

    }
}
