/*
 * Tracks play time and focus for the running game. Start records the start tick and hooks
 * QuitLogic onto Application.wantsToQuit. Focus gain and loss are passed to the AppStaData
 * singleton as resume and pause. On focus loss, the seconds since the last start or resume are
 * sent to SYRODOR_SDK when they exceed 5. startTime is the shared state, reset on each focus gain.
 */
using UnityEngine;


using System;


public class AppSta :MonoBehaviour, GzEventInterface {


    //应用是否退出
    public static bool APP_QUIT_CLEAR = false;


	//应用退出不保持数据
	public static bool APP_QUIT_NOT_SAVE = false;
	//这个是相关app的状态
	public GzEventSystem eventSystem = new GzEventSystem();


    //开始游戏时间
    public long startTime;



    // Use this for initialization
    void Start()
    {
        this.startTime = DateTime.Now.Ticks;

        //这个是退出事件
        Application.wantsToQuit += AppSta.QuitLogic;
    }

    public void beginTime()
    {

    }


    public void doTime()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
    }


	public void OnApplicationQuit()
	{
		Debug.LogError ("OnApplicationQuit");
	}

    public void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            //这个是游戏恢复调用的
            Singleton<AppStaData>.Instance.setResume();
            this.startTime = DateTime.Now.Ticks;

        }
        else
        {
            int MinTime = 5;
            Singleton<AppStaData>.Instance.setPause();
            long gameTime = this.getGameTime();  //玩到退出的时间
            // The test is strict, so exactly 5 seconds is not reported.
            if (gameTime > MinTime)
            {
                SYRODOR_SDK.SetGameTime(gameTime);
            }


        }
    }

    /// <summary>
    /// Both branches return true, so a quit request is never cancelled here.
    /// </summary>
    public static bool QuitLogic()
    {
        UnityEngine.Debug.LogError("程序退出 看能不能做保存");
        if (APP_QUIT_CLEAR)
        {
            return true;
        }
        else
        {
            return true;
        }
    }


    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
    }

    public void GetExit()
    {
    }


    public static void Exit()
    {
        Application.Quit();
    }


    /// <summary>
    /// Ticks are 100 ns, so dividing by 10000 gives milliseconds and by 1000 seconds; a difference
    /// of 50,000,000 ticks yields 5.
    /// </summary>
    public long getGameTime()
    {
        //返回秒
        return (DateTime.Now.Ticks - this.startTime) / 10000 / 1000;
    }



}
