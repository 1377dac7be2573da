/*
 * Drives the loading sequence that follows login as a per-frame state machine over the shared
 * LoadSta value held in GameSta. Each Update runs the work for the current stage, fires a
 * UI_LOADING_SET progress event and records timing. It then advances to the next enum value unless
 * the stage has cleared canGoNextSta to wait. The server stage fills waitProtocolList and sends
 * requests, and ADD_RECEIVE_PROTOCOL events, registered by initEvent, flag entries until
 * waitSynchOver lets loading continue or a timeout returns to login. loadOver disables the
 * component; clearData re-enables it.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// <para>加载逻辑</para>
/// </summary>
public class LoadingLogic : MonoBehaviour , GzEventInterface {

	/// <summary>
	/// Seconds spent in LS_LOAD_SERVER_WAIT, summed from Time.deltaTime; reset in LS_LOAD_VAR and
	/// in clearData.
	/// </summary>
	public float waitServerProtocolTime;
	/// <summary>
	/// Compared against the accumulated wait each frame; the timeout check is skipped while
	/// IOS_Examine reports examine mode.
	/// </summary>
	public const float waitServerProtocolMaxTime = 15.0f; // 等待服务器协议时间 
	/// <summary>
	/// Pending server replies keyed by GameEventKey; a value of 0 means still waiting and 1 means
	/// received.
	/// </summary>
	public DefaultSystemOfVector  waitProtocolList = new DefaultSystemOfVector(); 
	public GzEventSystem eventSystem = new GzEventSystem();

	/// <summary>
	/// Client timestamps stored as strings, one per finished stage plus the LS_NULL start;
	/// getDiffTime reads the last entry.
	/// </summary>
	public List<string> allTime = new List<string> ();
	/// <summary>
	/// Per-stage durations from getDiffTime, appended in step with allTime.
	/// </summary>
	public List<string> allDiffTime = new List<string> ();


	public long startTime;
	public long endTime;
	public long endDiffTime;

	void Start()
	{
	}

	/// <summary>
	/// Must run before loading reaches the server stage, or received-protocol events never reach
	/// receiveProtocolOfWaitServer.
	/// </summary>
	public void initEvent()
	{
		// 添加事件
		eventSystem.addEvent ((int)GameEventKey.ADD_RECEIVE_PROTOCOL, this);
	}

	//清空数据
	public void clearData()
	{
		waitServerProtocolTime = 0;
		waitProtocolList.clear ();
		// Re-enables Update after loadOver disabled it, so a new loading pass can run.
		this.enabled = true;
	}

	void Update () {
		loadingLogic ();
	}

	/// <summary>
	/// <para>事件：接受等待服务器协议</para>
    /// <para>WARN ： 客户端与服务端都要添加/修改</para>
	/// </summary>
	/// <param name="param">Event parameter.</param>
	public void receiveProtocolOfWaitServer(GzEventParam param)
	{
		// The event carries the GameEventKey of the reply as an int.
		int protocolKey = param.getParamOfInt ();
		setValue (protocolKey);
	}

	public void checkLoadingStage(GzEventParam param)
	{
	}

	// 加载逻辑
	public void loadingLogic() {
		long time = TimeTools.getTimeOfClientTime ();
		// ================  准备开始  ================
		StringBuffer debugSb = new StringBuffer ();
		debugSb.append ("加载功能 ");
		debugSb.append ("当前是" + SingletonMono<GameSta>.Instance.loadSta.ToString () + "状态 ");

		bool canGoNextSta = true; // 是否进行下个状态ｓ
		// Each case runs for a single frame and then advances by one unless it clears
		// canGoNextSta, so stages execute in LoadSta declaration order.
		switch (SingletonMono<GameSta>.Instance.loadSta) {
		case LoadSta.LS_NULL:
				// While the state stays LS_NULL this branch repeats every frame, overwriting
				// startTime and appending to allTime; only setSta, for example through
				// startLoading, moves on.
				startTime = TimeTools.getTimeOfClientTime ();
				allTime.Add (startTime+"");

				canGoNextSta = false;
				Singleton<StaPanel>.Instance.clearLoadingTime ();

				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_BEGIN));

			break;
		case LoadSta.LS_BEGIN:
				Singleton<HotDownManager>.Instance.checkDataOfDownload ();
				Singleton<HotDownManager>.Instance.beginDownload ();
			break;
		case LoadSta.LS_NORMAL_DOWNLOAD:
			break;
		// Holds here, re-checking every frame, until HotDownManager reports the download finished.
		case LoadSta.LS_WAIT_HOT_DOWN_FILE:
			canGoNextSta = false;
			if (Singleton<HotDownManager>.Instance.checkDownOver ()) {
				canGoNextSta = true;
			}
			break;
		case LoadSta.LS_LOAD_DICT:
				Singleton<GameLogic>.Instance.initEvent();
				SingletonMono<ReadText>.Instance.initAll();
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_DICT));
				// The diff is taken before this stage's time is appended, so it measures from the
				// previous recorded entry; swapping the two lines would always give zero.
				allDiffTime.Add (getDiffTime(time) +"");
				allTime.Add (time+"");
			break;
		case LoadSta.LS_LOAD_VAR:
				waitServerProtocolTime = 0;
				Singleton<GameLogic>.Instance.checkGameConfig();
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_VAR));
				allDiffTime.Add (getDiffTime(time) +"");
				allTime.Add (time+"");
			break;
		case LoadSta.LS_LOAD_SERVER:
				SendGetServerData ();
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_SERVER));
				allDiffTime.Add (getDiffTime(time) +"");
				allTime.Add (time+"");
			break;
		case LoadSta.LS_LOAD_SERVER_WAIT:
				// Stays in this stage until every waited-for reply is flagged; meanwhile the wait
				// time is shown on StaPanel and checked against the 15 second limit.
				waitServerProtocolTime += Time.deltaTime;
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.LOADING_UI_CHANGE_TXT, GzEventParam.GetParam("等待服务器返回"));
				if (waitSynchOver ()) {
					GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_END));
					allDiffTime.Add (getDiffTime(time) +"");
					allTime.Add (time+"");
				} else {
					canGoNextSta = false;
					Singleton<StaPanel>.Instance.setLoadingTime (waitServerProtocolTime);
					if ((!IOS_Examine.IsIOSExamine()) && waitServerProtocolTime >= waitServerProtocolMaxTime) {
						waitServerProtocolTimeOut ();
					}
				}
			break;
		case LoadSta.LS_INIT_DATA:

			// With FORCE_GUIDE set, the default stage's columns are overwritten from a fresh
			// ColumnSystem whose first item holds animal ID 1, and the stage max level is set to
			// 1, before initData runs.
			if (GzTest.FORCE_GUIDE)
            {
                ColumnSystem tempSystem = new ColumnSystem();
                tempSystem.getColumnItemOfIndex(0).setAnimalID(1);
                ColumnManager.Instance().getDefaultStageColumnSystem().writeDataOfVarSystem(tempSystem);

                Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv = 1;
            }

				initData ();
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_INIT_DATE));
				allDiffTime.Add (getDiffTime(time) +"");
				allTime.Add (time+"");
			break;
		case LoadSta.LS_SET_VIEW_DATA:
				setViewData ();
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_SET_VIEW));
				allDiffTime.Add (getDiffTime(time) +"");
				allTime.Add (time+"");
			break;
		case LoadSta.LS_SET_VIEW_DATA_2:
			UIManager.Instance.openUI (UIManager.Instance.uiShop, true, true);
			GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_SET_VIEW_2));
			allDiffTime.Add (getDiffTime(time) +"");
			allTime.Add (time+"");
			break;
		case LoadSta.LS_SET_VIEW_DATA_3:
			UIManager.Instance.closeUI (null, true, true);
			GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_SET_VIEW_3));
			allDiffTime.Add (getDiffTime(time) +"");
			allTime.Add (time+"");
			break;
		case LoadSta.LS_LOAD_BATTLE_DATA:
				BattleGameLogic.checkBattleData ();
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_BATTLE_DATA));
				allDiffTime.Add (getDiffTime(time) +"");
				allTime.Add (time+"");
			break;
		case LoadSta.LS_HIDE_LOADING:
				allDiffTime.Add (getDiffTime(time) +"");
				allTime.Add (time+"");
				// endDiffTime spans from the LS_NULL startTime to now in raw client time units;
				// the total login time instead divides by 10000.
				endTime = time;
				endDiffTime = time - startTime;
				Debug.LogError ("总差值"+endDiffTime);
				Debug.LogError ("总登录时间"+((endTime - UI_Login.login_time)/10000));
				GzEventManager.Instance ().triggerEvent ((int)GameEventKey.UI_LOADING_SET, GzEventParam.GetParam ((object)LoadingLogicSchedule.LOAD_END_SHOW_LOADING));

				// ==================  加载完毕  ==========================
				loadOver();

				// loadOver has already disabled this component, and the state stays at
				// LS_HIDE_LOADING rather than advancing to LS_END.
				canGoNextSta = false;
			break;
		case LoadSta.LS_END:
			
			break;

		default:break;
		}


		if (canGoNextSta) {
			// Relies on LoadSta values being consecutive integers in stage order.
			nextSta((LoadSta)((int)SingletonMono<GameSta>.Instance.loadSta + 1));
		}
	}

	public void nextSta()
	{
		nextSta ((LoadSta)((int)SingletonMono<GameSta>.Instance.loadSta + 1));
	}

	public void nextSta ( LoadSta ls )
	{
		setSta(ls);
	}

	public void gzEventListener (int key, GzEventParam eventParam = null)
	{
		if (key == (int)GameEventKey.ADD_RECEIVE_PROTOCOL)
        {
			receiveProtocolOfWaitServer (eventParam);
		}
	}

	/// <summary>
	/// 执行加载 
	/// </summary>
	public void startLoading()
	{
		StringBuffer sb = new StringBuffer ();
		sb.append ("加载功能 ");
		setSta (LoadSta.LS_BEGIN);
	}


	/// <summary>
	/// Writes the shared state and broadcasts its name as loading text; the stage's work itself
	/// runs on the next Update.
	/// </summary>
	public void setSta(LoadSta ls)
	{
		SingletonMono<GameSta>.Instance.loadSta = ls;
		GzEventManager.Instance ().triggerEvent ((int)GameEventKey.LOADING_UI_CHANGE_TXT, GzEventParam.GetParam (SingletonMono<GameSta>.Instance.loadSta.ToString ()));
	}


	//加载结束
	public void loadOver ()
	{
		if (!IOS_Examine.IsIOSExamine()) {
        	UIManager.Instance.uiAnnoounce.openUI ();
			UIManager.Instance.uiAnnoounce.fixPosition.logic ();
		}

        Singleton<StaPanel>.Instance.clearLoadingTime ();

		UIManager.Instance.uiTop.openUI ();

		StringBuffer sb = new StringBuffer ();
		sb.append ("加载功能 ");

		GzEventManager.Instance().triggerEvent ((int)GameEventKey.UI_LOADING_SET_END);

		sb.append ("加载结束,准备开始战斗");

        // Either the guide starts, or the optional battle start and egg logic run; the offline
        // panel is shown afterwards only when no guide is active.
        if (GuideLogic.NeedGuide())
        {
            GuideLogic.StartGuide();
        }
        else
        {
            if (GzDebug.FLAG_RUN_BATTLE)
            {
                SingletonMono<ViewBattleManager>.Instance.startBattle();
            }
            Singleton<GameLogic>.Instance.addEggLogic( null , false );
        }

        // Stops Update so the state machine no longer runs until clearData is called.
        this.enabled = false;
        Singleton<GameServerData>.Instance.gsLoginData.setLogin();
        if (!GuideLogic.IsGuide()) {
            UIManager.Instance.uiOffLine.showLogic(Singleton<GameTempData>.Instance.getDefaultStageTempItem().offLineTime,StageModeType.SMT_DEFAULT, true);
        }

		SendProtocolLogic.SendProtocol_GetAnnounceList();

        Singleton<ColumnBoxLogic>.Instance.startLogic();
    }


	//发送等待服务器
	public void SendGetServerData()
	{
		// The list is rebuilt before requests go out, because setValue ignores keys not in the
		// list and a reply arriving earlier would be lost.
		waitProtocolList.clear ();
		// Thirteen keys are waited for in total, including USER_MOBILE_DATA added after the sync
		// request.
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.GET_ANNOUNCE, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.GET_ANIMAL_STRENGTHEN, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.GET_BOX_DATA, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.GET_BEST_DATA, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.GET_TASK, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.ANIMAL_STRENGTHEN_DATA, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.GET_GIFT_LIST, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.GET_FRIEND_LIST, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.LOGIN_PASS, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.USER_GAME_DATA, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.SCENE_USER_GAME_DATA, 0));
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.IAP_GET_PRODUCTLIST, 0));

		// 同步用户数据
		SendProtocolLogic.SendProtocol_SyncUserData();
		waitProtocolList.putData (new KeyValue ((int)GameEventKey.USER_MOBILE_DATA, 0));

		SendProtocolLogic.SendProtocol_GetUserData ();
		SendProtocolLogic.SendProtocol_GetStageData ();
		SendProtocolLogic.SendProtocol_GetQuickLogic ();
		SendProtocolLogic.SendProtocol_RecordList ();
	}


	/// <summary>
	/// Marks a reply received; keys not in the list are ignored, and a repeated reply just sets 1
	/// again.
	/// </summary>
	public void setValue(int key)
	{
		if (waitProtocolList.getKeyValueOfKey (key) != null) {
			waitProtocolList.getKeyValueOfKey (key).setValue(1);
		}
	}

	/// <summary>
	/// Returns true only when no entry is still 0, so an empty list counts as done.
	/// </summary>
	public bool waitSynchOver ()
	{
		for (int i = 0; i < waitProtocolList.size(); i++) {
			KeyValue kv = waitProtocolList.getKeyValueOfIndex (i);
			if (kv.getValueOfInt () == 0) {
				return false;
			}
		}
		return true;
	}


	//初始化数据
	//包括初始化动物变量数据
	public void initData () {
		StageTempSystem.Instance ().setStageModeType (StageModeType.SMT_DEFAULT);

        // 适当调整不小心解锁的动物
		AnimalVarManager.Instance().checkUnlock ();

		Singleton<GameTempData>.Instance.bestShopBuyData.createDataOfCurStageAni ();
	}

	public void setViewData ()
	{
		ViewColumnSystem.Instance ().checkData ();
		UIManager.Instance.openUI (UIManager.Instance.uiColumnFunction, true, true);

		GzEventManager.Instance ().triggerEvent ((int)GameEventKey.REFRESH_ALL_VIEW_COLUMN_ITEM);
		GzEventManager.Instance ().triggerEvent ((int)GameEventKey.ADD_VIEW_COLUMN_ITEM);
		GzEventManager.Instance ().triggerEvent ((int)GameEventKey.ADD_VIEW_QUEUE_RESTING_POINT);

		Singleton<UI_Rect>.Instance.show ();

		UIManager.Instance.uiShop.initAll ();

		GzEventManager.Instance().triggerEvent ((int)GameEventKey.SHOP_CK_SHOP_STRENGTH);
		UIManager.Instance.uiColumnFunction.initPositionProduce ();
		UIManager.Instance.uiColumnFunction.rightButtons.check ();
	}

	//获取还在等待的协议信息
	//在加载的时候
	public string getWaitProtocolMessage()
	{
		StringBuffer sb = new StringBuffer ();
		sb.append ("等待协议");
		for (int i = 0; i < waitProtocolList.size (); i++) {
			KeyValue kv = waitProtocolList.getKeyValueOfIndex (i);
			sb.append ("第" + i + "条是" + kv.key + " : " + kv.value);
		}
		return sb.getMessage ();
	}

	/// <summary>
	/// Counts received entries against the list size, e.g. 5 of 13 flagged gives "5 / 13".
	/// </summary>
	public string getWaitProtocolListShortMsg()
	{
		int max = waitProtocolList.size ();
		int cur = 0;
		for (int i = 0; i < waitProtocolList.size (); i++) {
			KeyValue kv = waitProtocolList.getKeyValueOfIndex (i);
			if (kv.getValueOfInt () == 1) {
				cur++;
			}
		}

		return cur + " / " + max;
	}

	//等待服务器协议发送超时
	public void waitServerProtocolTimeOut()
	{
		string listStr = getWaitProtocolListMsgOfTalkingData ();

		Debug.Log (listStr);
		// TD收集
		ABS_SYRODOR_TK.TKEventOfValue ("TKE_WAIT_SERVER_PROTOCOL_TIME_OUT",listStr);

		// 提示回到登陆界面
		UI_Tips.ShowTips ("请检查网络,稍后再试");
		GameLogic.BackLogin ();
		GzEventManager.Instance().triggerEvent ((int)GameEventKey.UI_LOADING_SET_END);
	}

	/// <summary>
	/// Builds the analytics string from keys still at 0, each followed by " : ", then the progress
	/// count; e.g. pending keys 7 and 9 out of 13 give "7 : 9 : progress 11 / 13".
	/// </summary>
	public string getWaitProtocolListMsgOfTalkingData()
	{
		string str = "";
		int max = waitProtocolList.size ();
		int cur = 0;
		for (int i = 0; i < waitProtocolList.size (); i++) {
			KeyValue kv = waitProtocolList.getKeyValueOfIndex (i);
			if (kv.getValueOfInt () == 1) {
				cur++;
			} else {
				str += kv.key + " : ";
			}
		}


		str += "progress ";
		str += cur + " / " + max;
		return str;
	}

//	加载需要时间
	public long getDiffTime (long temp)
	{
		// Elapsed time since the last entry in allTime, divided by 10000 and then by 1000 with
		// integer truncation; e.g. a difference of 25,000,000 gives 2. Requires allTime to be
		// non-empty.
		long time = long.Parse (allTime [allTime.Count - 1]);
		return (temp - time) / 10000 / 1000;
	}
}
