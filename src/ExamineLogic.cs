/*
 * Runs the start-up version check as a per-frame state machine. startCheckExamine sends the
 * request and enters the checking state. Update times out after MaxTime seconds, and the over
 * state leads on the next frame to the start-game state. That state opens the login UI, runs
 * MainProcess.initOfSecond and disables the component. setExamineOver and setExamineError report
 * the request's outcome.
 */
using UnityEngine;




public class ExamineLogic : MonoBehaviour
{

	public int examineErrorCount = 0;  //检测版本的时候出错了的次数
	//当前在检测游戏板本的超时时间,超过这个时间 允许进入游戏
	public float MaxTime = 5;

	//检测版本的时间

	public float time;
	//当前状态
	public Sta_Examine sta_examine;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		switch (this.sta_examine)
		{
			case Sta_Examine.S_EXAMINE_ING:  //当前正在检测
				this.examineIngLogic();
				break;
			case Sta_Examine.S_EXAMINE_OVER:
				this.examineOverLogic();
				break;
			case Sta_Examine.S_START_GAME:
				this.examineStartGameLogic();
				break;



		}
	}


	public void examineIngLogic()
	{
		//检测超时了, 没有收到服务器的数据，允许使用默认的东西继续进入游戏
		time += Time.deltaTime;

		// setSta zeroes time, so the timeout counts from when checking began; an error retry does
		// not reset it.
		if (time >= MaxTime)
		{
			//检测超时了
			ABS_SYRODOR_TK.TKEvent ("ERROR_LINK_EDITOR_TIME_OUT");
			setSta (Sta_Examine.S_EXAMINE_OVER);
		}
	}

	//检测游戏版本
	public void startCheckExamine()
	{
		//将当前状态改变为检测中
		setSta (Sta_Examine.S_EXAMINE_ING);

		SendProtocolLogic.SendProtocol_GetServerExamineGameVer ();
	}

	//设置检测成功
	public void setExamineOver()
	{
		StringBuffer sb = new StringBuffer ();
		// If the timeout has already moved the state on, a late success is reported as a failure
		// and event 31102 is raised instead.
		if ( isExamineing()  )
		{
			setSta(Sta_Examine.S_EXAMINE_OVER);



			sb.append ("当前是 等待处理的状态 错误 次数为" + examineErrorCount);
			if (examineErrorCount > 0) {
				ABS_SYRODOR_TK.TKEventOfValue ("TK_EXAMINE_SUCCESS_OF_ERROR_COUNT",examineErrorCount+"");
			} else {
				ABS_SYRODOR_TK.TKEventOfValue ("TK_EXAMINE_SUCCESS",examineErrorCount+"");
			}
		}
		else
		{
			sb.append("当前是 等待完成状态  重新刷新");

			ABS_SYRODOR_TK.TKEvent ("TK_EXAMINE_FAIL");
			//如果客户端检测成功待获取远程信息失败后的善后处理问题
			GzEventManager.Instance().triggerEvent(31102, null);

		}
	}

	//是否正在检测中
	public bool isExamineing()
	{
		return sta_examine == Sta_Examine.S_EXAMINE_ING;
	}

	//设置状态
	public void setSta(Sta_Examine value)
	{
		sta_examine = value;
		time = 0;
	}

	public void examineOverLogic()
	{
		setSta(Sta_Examine.S_START_GAME);
	}


	public void examineStartGameLogic()
	{

		//开始进入游戏
		UIManager.Instance.uiLogin.showLogic();
		SingletonMono<MainProcess>.Instance.initOfSecond();


		//已经进入游戏了
		this.enabled = false;
	}

	//服务器返回检测状态
	public void setExamineError()
	{
		examineErrorCount++;
		//在这里加重试逻辑（逻辑暂定三次）
		if (examineErrorCount > examineErrorMaxCount) {

			Debug.LogError ("检测版本出错误 次数最大");
		} else {
			//redo
			SendProtocolLogic.SendProtocol_GetServerExamineGameVer ();
		}
	}

	//检测出错误超过指定次数就允许游戏进入
	public int examineErrorMaxCount = 3;

}
