/*
 * Singleton that remembers whether the app is in the background and since when. setPause stamps
 * the time. setResume checks whether the gap reached getMaxPauseTime seconds while the player is
 * logged in; if so, it starts a coroutine that waits one second and then requests offline time,
 * choosing the protocol by whether the default stage is active.
 */
using System.Collections;

using System;
using UnityEngine;

/// <summary>
/// 应用程序的状态
/// </summary>
public class AppStaData: Singleton<AppStaData>
{

    public bool isPause = false;  //是否退入后台
    public long pauseTime;   //退出后台时间
    public bool isPauseSta = false; //后台状态的运行

    public AppStaData()
    {

        pauseTime = DateTime.Now.Ticks;

    }

    public void setPause()
    {
        isPause = true;
        pauseTime = DateTime.Now.Ticks;
    }

    public void setResume()
    {
        isPause = false;   //没有退入后台
        long chaTime = DateTime.Now.Ticks - pauseTime;
        // Ticks divided by 10,000,000 give whole seconds: 3,000,000,000 ticks is 300 s, which
        // triggers the request when the limit is 300 or less.
        chaTime = chaTime / 1000 / 10000; //应用退出了多长时间间隔 秒
        if (chaTime >= getMaxPauseTime() && Singleton<GameServerData>.Instance.gsLoginData.isLogin())
        {
            StartCoroutine(getOffLineData());
        }
    }

    private IEnumerator getOffLineData()
    {
        UnityEngine.Debug.LogError("执行到重新获取离线奖励 延迟1秒获取");
        yield return new UnityEngine.WaitForSeconds(1);

        GetOffLineLogic();
    }

    //获取离线时间
    public static void GetOffLineLogic()
    {
        //退入后台获取离线时间
        UnityEngine.Debug.Log ("获取离线时间");
        if (StageTempSystem.Instance().isDefaultStage())
        {
            SendProtocolLogic.SendProtocol_GetOffLineTimeOfBackRun();
        }
        else
        {
            SendProtocolLogic.SendProtocol_MatchOffLineTime();
        }
    }


    public void pauseLogic()
    {

    }

    //最大退出后台的时间消息
    public long getMaxPauseTime()
    {
        // The test flag shortens the threshold to 5 seconds.
        if (GzTest.TEST_SHORT_OFF_LINETIME)
        {
            return 5;
        }
        else
        {
            return GameConfig.GetOffLineLogicSec();
        }
    }
}
