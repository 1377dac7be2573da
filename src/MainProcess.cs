/*
 * Starts the game: Awake can turn off Unity logging and reports a START_GAME event, and Start runs
 * startInit, which prepares tools, screen, audio and UI, registers the loading event listener and
 * hands off to the examine check. initOfSecond shows login, loads local server data, tries token
 * auto-login and initialises SDKs and ads; setStartLoading closes login and starts LoadingLogic.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using DG.Tweening;
using LitJson;

public class MainProcess : SingletonMono<MainProcess> {

	public UIManager uiManager;
	public GameSta gameSta;
	public LoadingLogic loadingLogic;
	public ExamineLogic examineLogic;

    public void Awake()
    {
		//初始化Debug开关
		if (SYRODOR_Drive.No_Every_Log ()) {
			Debug.unityLogger.logEnabled = false;
		}

		ABS_SYRODOR_TK.TKEvent ("START_GAME");
    }

    // Use this for initialization
    void Start()
	{
		startInit ();
	}


	// 获取是否需要审核
	public bool isNeedCheckExamine ()
	{
		// Always true, so startInit always takes the examineLogic path here.
		return true;
	}

	public void startInit()
	{
		// 启动单机工具
		GzTK.Init ();

		SingletonMono<MainProcess>.Instance.initOfFirst();
		loadingLogic.initEvent();

		bool isNeedCheck = isNeedCheckExamine ();

		if (isNeedCheck) {
			examineLogic.startCheckExamine ();
		} else {
			SingletonMono<MainProcess>.Instance.initOfSecond();
			//发送获取游戏审核参数
			SendProtocolLogic.SendProtocol_GetServerExamineGameVer();
		}
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// 初始化逻辑
	/// </summary>
	public void initOfFirst () {

		GzUnityTools.SetScreenNoSleep();
		SingletonMono<ReadText>.Instance.ReadAudio ();
		uiManager.initAllUI();
    }

	// 开始加载逻辑
	public void initOfSecond()
	{
        UIManager.Instance.uiLogin.showLoginNode();
		uiManager.initOther();
        Singleton<GameServerData>.Instance.initLogic();
        Singleton<GameServerData>.Instance.loadLocalLogic();

		// Auto-login is skipped in iOS examine mode, leaving the login node for manual use.
		if (!IOS_Examine.IsIOSExamine ()) {
			autoLogin ();
		}

		initSDK();
	}

	// 开始玩
	public void startShow()
	{
	}

	/// <summary>
	/// Fires the loading-start UI event, closes login, then sets LoadingLogic to LS_BEGIN so its
	/// Update begins the stages.
	/// </summary>
	public void setStartLoading() {
		GzEventManager.Instance().triggerEvent( (int)GameEventKey.UI_LOADING_SET_START);
		uiManager.uiLogin.closeUI ();
		loadingLogic.startLoading ();
	}
		
	public void autoLogin() {
		if (Singleton<GameServerData>.Instance.checkTokenLegal ()) {
			Debug.LogError ("执行自动登录");
			UI_Login.LoginTokenLogic ();
		}
	}
	public void initSDK()
	{
		SYRODOR_ReYun.init ();
		initAD ();
	}

	public void initAD()
	{
		AD_CSJ.Instance ().initAD ();
	}
}
