/*
 * Holds two ad counters in the singleton: allADCount rises on each completed rewarded ad, and
 * scoreADCount rises through addScoreADCount, which also fires AFTER_INIT_GAME_DATA.
 */
using UnityEngine;

public class GameADCount : Singleton<GameADCount>
{
    /// <summary>
    /// 新的总计看过多少个广告
    /// </summary>
    public int allADCount = 0;
    /// <summary>
    /// 新的积分广告次数
    /// </summary>
    public int scoreADCount = 0;

    public void clearData()
    {
        allADCount = 0;
        scoreADCount = 0;
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("今日总计已看" + allADCount);
        sb.append("积分转盘已看" + scoreADCount);
        return sb.getMessage();
    }

    public int getMatchTurnCount()
    {
        if (StageTempSystem.Instance().isMatchStage())
        {
            // In a match stage this is curStageID minus one minus scoreADCount, e.g. stage 4 with
            // 1 watched gives 2; outside a match it is 0.
            return (StageTempSystem.Instance().getMatchStage().curStageID-1) - scoreADCount;
        }
        return 0;
    }

    public void addScoreADCount()
    {
        scoreADCount++;
        GzEventManager.Instance().triggerEvent(GzEvenType.AFTER_INIT_GAME_DATA, null);
    }
}
