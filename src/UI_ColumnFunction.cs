/*
 * Drives the main column screen's top bar and button panel. It shows the currency and per-second
 * income, plays a pop-up or a pulse tween when currency changes, and swaps button sprites and the
 * match countdown by stage. It also routes button clicks to other screens. init must run first: it
 * caches the pop text position, initialises the column view, buy button and right buttons,
 * registers events 21001, 21005 and 45000 on eventSystem, and attaches red dots. Events then reach
 * gzEventListener. Update advances the column view only while the player is logged in and the
 * debug flag allows it.
 */
using CAF;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_ColumnFunction : ABS_UI, GzEventInterface {
    //基础布局

    public ViewColumnSystem viewColumnSystem; //配置系统

    public Text txt_currency_value; //当前游戏币或比赛币

    public Image img_currency_type; //金币或比赛的图标

    public Text txt_currency_sec_value;//比赛币或金币的每秒获得量，说明下文本不和图标合二为一的原因是不想两个图标，

    public UI_ColumnBuyBtn view_buyBtn; // 购买按钮系统

    public Text add_pop_text; // 加的几个弹出内容

    /// <summary>
    /// Captured once in init and restored before each pop animation, so repeated gains restart from
    /// the same spot instead of climbing 40 units higher each time.
    /// </summary>
    private Vector3 defalut_add_pop_text_pos;

    /// <summary>
    /// Length of each half of the currency text's grow-and-shrink pulse, so a full pulse takes
    /// twice this: 0.4 seconds at the default.
    /// </summary>
    public float ani_bgger_time = 0.2f; // +

    public UI_ColumnRightButtons rightButtons;

    /// <summary>
    /// Owned by this instance; init registers this component under three keys, so raising those
    /// keys here reaches gzEventListener.
    /// </summary>
    public GzEventSystem eventSystem = new GzEventSystem();

    //----------- stage begin
	public Image btn_match_default_change;
	public Image btn_bottom_btn3;

    public GameObject mainNode;

	//center1
	public GameObject btnWinPhone;

	//center2
	public GameObject btnMatchModel;
	public GameObject btnThousandFund;
	public GameObject btnShareRed;

	public GameObject btnTurntable;
	public GameObject btnTask;

    public GzUguiPositionFix positionFix;

    /// <summary>
    /// reInitOfIOS and refreshOfIOSExamine toggle these two lists in opposite directions, so each
    /// object belongs in one list.
    /// </summary>
    public System.Collections.Generic.List<GameObject> iosExamine_HideBtnLst;
    public System.Collections.Generic.List<GameObject> iosExamine_ShowBtnLst;

	public GameObject matchTimeNode;
	public Text txt_MatchTime;

    public GameObject winPhoneRedDotPrefab;
    /// <summary>
    /// Kept so the play method can skip while a shake is running and the stop method can kill it.
    /// </summary>
    private Sequence winPhoneRedDotSequence;
    //逻辑---
    // Use this for initialization
    void Start () {
        
    }

    //每帧执行
    private void Update()
    {
        // Column production only advances once login is reported and the debug flag is set;
        // otherwise the column view stays frozen.
        if (Singleton<GameServerData>.Instance.gsLoginData.isLogin() && GzDebug.FLAG_RUN_COLUMN_PRODUCE) {
            viewColumnSystem.updateLogic();
        } 
    }

    //初始化
    public override void init()
    {
        //原始的弹跳文字的位置
        defalut_add_pop_text_pos =  add_pop_text.transform.localPosition;

        //当前显示的系统初始化
        if (viewColumnSystem == null) {
            // Used only when nothing was assigned in the inspector; init expects a
            // ViewColumnSystem on the child path "node/column" in that case.
            viewColumnSystem = transform.Find("node/column").GetComponent<ViewColumnSystem>();
        }
        viewColumnSystem.init();

        //引导进入时要调用的方法
        eventSystem.addEvent(21001, this);
        eventSystem.addEvent(21005, this);

        //刷新的事件
        eventSystem.addEvent(45000, this);

        //购买按钮
        view_buyBtn.init();

        //右边按钮
        rightButtons.init();

        //红点
        addRedDot();


        positionFix.logic();

        //时间隐藏
        matchTimeNode.SetActive(false);
    }

    //每次显示时都会初始化
    //必须区分哪些可重复，哪些只会运行一次
    //处理IOS审核
    public void reInitOfIOS() {

        // In examine mode the examine layout is applied and the reset below is skipped; otherwise
        // both lists go back to the normal layout, reversing refreshOfIOSExamine.
        if (IOS_Examine.IsIOSExamine()) {
            refreshOfIOSExamine();
            return;
        }


        //初始化隐藏按钮
        for (int i = 0; i < iosExamine_HideBtnLst.Count; i++) {
            iosExamine_HideBtnLst[i].SetActive(true);
        }

        //初始化显示
        for (int i = 0; i < iosExamine_ShowBtnLst.Count; i++) {
            iosExamine_ShowBtnLst[i].SetActive(false);
        }
      
    }

    public void addRedDot() {
		// The four centre buttons share a 45,18 offset for their dot, while turntable and task use
		// 24,24. Id 1 registers the win-phone prefab itself with no button or offset.
		Vector3 offsetValue = new Vector3(45f, 18f, 0f);
        ViewRedDotSystem.GetInstance().addViewRedDotItemOfDefinePrefab(1L, this.winPhoneRedDotPrefab);
		ViewRedDotSystem.GetInstance().addViewRedDotItem(2L,this.btnMatchModel, offsetValue);
		ViewRedDotSystem.GetInstance().addViewRedDotItem(3L, this.btnThousandFund, offsetValue);
		ViewRedDotSystem.GetInstance().addViewRedDotItem(4L, this.btnShareRed, offsetValue);


		//转盘和任务
		offsetValue = new Vector3(24f,24f, 0f);
		ViewRedDotSystem.GetInstance().addViewRedDotItem(6L, this.btnTurntable, offsetValue);
		ViewRedDotSystem.GetInstance().addViewRedDotItem(5L, this.btnTask, offsetValue);
    }

	//===本小节专用方法
	public void btnMidFun0() {
		UIManager.Instance.openUI(UIManager.Instance.uiWinPhone,true,true);
	}

	public void btnMidFun1() {

		//目前只有两个关卡都有的内容是比赛模式按钮, 所以只有这里变更
		if (StageTempSystem.Instance().isDefaultStage()) {
			// The same button toggles the two modes: in the default stage it opens the match
			// screen, and in a match stage it switches back to the default stage mode.
			UIManager.Instance.openUI(UIManager.Instance.uiMatch,true);
		} else {
			StageTempSystem.Instance().setChangeStageMode(StageModeType.SMT_DEFAULT,true);
		}
        
	}

	public void btnMidFun2() {
		UIManager.Instance.openUI(UIManager.Instance.uiThousandFunds,true,true);
	}

	public void btnMidFun3() {
		UIManager.Instance.openUI(UIManager.Instance.uiSetting,true,true);
	}

	public void btnBottomFun0() {
        //收取保温费
		UIManager.Instance.openUI(UIManager.Instance.uiShareAdMoney,true,true);
	}


	public void btnBottomFun1() {
		UIManager.Instance.openUI(UIManager.Instance.uiShareRed,true,true);
	}

	public void btnBottomFun2() { //钱袋


		// In the default stage this opens the research shop; in a match stage it asks the match
		// screen to show only its score shop.
		if (StageTempSystem.Instance().isDefaultStage()) {
			UIManager.Instance.openUI(UIManager.Instance.uiResearchShop,true,true);
		} else {
			UIManager.Instance.uiMatch.showOfOnlyScoreShop();
		}
	}

	public void btnBottomFun3() {
		UIManager.Instance.openUI(UIManager.Instance.uiShop,true,true);
	}

	//---事件监听系统
	public void gzEventListener(int key, GzEventParam eventParam = null ){

		// Keys 21001 and 21005 share a handler that reads the gained amount from the param. Key
		// 45000 refreshes the currency text, the currency icon and the buttons. Any other key is
		// ignored.
		switch(key) {

		case 21001: // 新动物马上升级了
		case 21005:
			refreshCoinLogic(eventParam);
			break;

		case 45000:
			refreshCurrency(true);
			refreshButtons();
			break;
		
		}
	}

	//---逻辑
	//刷新金币
	public void refreshCoinLogic(GzEventParam param)
	{

		//为什么作者将下面value这个语句写到这里，因为对于刷新货币的事件显示也是不一样的
		refreshCurrency();

		// With a param, the gain shows as a "+" pop that rises 40 units and fades over one second;
		// without one, the currency text pulses instead. Both paths kill running tweens first, so
		// quick repeated events restart the animation instead of stacking.
		if (param != null) {

			string value = StringMath.getShowString(param.getParamOfString());

			add_pop_text.text = "+" + value;

			//首先杀死此控件，所作动画
			add_pop_text.transform.DOKill();
			// The fade tween targets the Text, not its transform, so it needs its own kill.
			add_pop_text.DOKill();

			//变幻成动画初始化的位置
			add_pop_text.transform.localPosition = defalut_add_pop_text_pos;

			// Alpha goes back to 1 because the previous DOFade left the text fully transparent.
			add_pop_text.color = new Color(229f/255f,220f/255f,113f/255f, 1);

			//动画
			add_pop_text.transform.DOLocalMoveY(defalut_add_pop_text_pos.y + 40f,1f);
			add_pop_text.DOFade(0f,1f);//使文字消失
		} else {

			//杀死之前的
			txt_currency_value.transform.DOKill();
			// Resetting the scale to one means a pulse killed midway does not leave the text
			// enlarged. The new pulse grows to 1.3 with OutBack, then its completion callback
			// shrinks it back to 1.
			txt_currency_value.transform.localScale = Vector3.one;
			//动画
			txt_currency_value.transform.DOScale(1.3f, ani_bgger_time).SetEase(Ease.OutBack).onComplete = ()=> {
				txt_currency_value.transform.DOScale(1f, ani_bgger_time).SetEase(Ease.OutBack);
			};
		}
	}

	//读取比赛币或金币的值
	public void refreshCurrency(bool refreshCurrencyImg = false){
		// The text and per-second value always update; the icon changes only when
		// refreshCurrencyImg is true, which only the 45000 event passes.
		txt_currency_value.text = CurrencySystem.Instance().getCurStageCurrencyShowValue();

		//设置数量
		txt_currency_sec_value.text = ColumnManager.Instance().getCurColumnSystem().getCurProduceOfSecShow() + "/秒";

		//===图片变更
		if (refreshCurrencyImg) {


			//开始图标的设置
			if (StageTempSystem.Instance().isDefaultStage()) { 
				img_currency_type.sprite = UtilOfPrefab.GetSprite("public/icon_currency_coin_mid");
			} else {	
                img_currency_type.sprite = UtilOfPrefab.GetSprite("public/icon_currency_match_mid");
			}

		}
	}


	public void initPositionProduce()
	{
		viewColumnSystem.initPositionProduce();
	}

	public void refreshButtons() {
	
		rightButtons.check();

		//新模式按钮的变更
		if (StageTempSystem.Instance().isDefaultStage()) {
			btn_match_default_change.sprite = UtilOfPrefab.GetSprite("public/btn_main_title_1");
			btn_bottom_btn3.sprite = UtilOfPrefab.GetSprite("public/btn_bottom_2");

			matchTimeNode.SetActive(false);
		} else {
			// Match stages use the "_2" sprite variants and show the countdown. updateMatchTime
			// runs before the node is activated so it does not appear with stale text.
			btn_match_default_change.sprite = UtilOfPrefab.GetSprite("public/btn_main_title_1_2");
			btn_bottom_btn3.sprite = UtilOfPrefab.GetSprite("public/btn_bottom_2_2");

			updateMatchTime();
			matchTimeNode.SetActive(true);
		}
	}



	public override void openUI()
	{
		mainNode.SetActive(true);

		viewColumnSystem.hideAllComboEffect();
	}

	/// <summary>
	/// Unlike hide, this leaves combo effects as they are.
	/// </summary>
	public override void closeUI()
	{
		mainNode.SetActive(false);
	}

	public override void hide()
	{
		mainNode.SetActive(false);
		viewColumnSystem.hideAllComboEffect();
	}

	public override void reShow() {
		mainNode.SetActive(true);
		viewColumnSystem.hideAllComboEffect();
	}

	public override void refreshOfIOSExamine()
	{
		//初始化隐藏按钮
		for (int i = 0; i < iosExamine_HideBtnLst.Count; i++) {
			iosExamine_HideBtnLst[i].SetActive(false);
		}

		//初始化显示
		for (int i = 0; i < iosExamine_ShowBtnLst.Count; i++) {
			iosExamine_ShowBtnLst[i].SetActive(true);
		}
	}



	//=== 比赛时间显示
	public void updateMatchTime() {
		if (Singleton<GameMatchData>.Instance.isCurDayMatch()) {

			System.DateTime nowTime = System.DateTime.Now;
			// Both values are DateTime ticks of 100 ns, so an end time one hour away gives
			// 36,000,000,000. A past end time clamps to zero, and on a non-match day the text is
			// left unchanged.
			long needTime = Singleton<GameMatchData>.Instance.clientMatchEndTime - nowTime.Ticks; 

			if (needTime < 0) {
				needTime = 0;
			}

			txt_MatchTime.text = TimeTools.getFullDateTimeOfShortHH(needTime);


		}
	}


	public void updateOfSec() {
		// The countdown text only refreshes while a match stage is active.
		if (StageTempSystem.Instance().isMatchStage()) {
			updateMatchTime();
		}
	}

    //================================================
    //红点动画播放接口
    //================================================
    //红点闪动播放
    public void play_win_phone_red_dot_ani() {

        // Returns while a shake is already playing, so repeated calls never stack overlapping
        // sequences on the same transform.
        if (winPhoneRedDotSequence != null && winPhoneRedDotSequence.IsPlaying()) {
            return;
        }

        winPhoneRedDotSequence = DOTween.Sequence();

        float outjiao = 10f;

        // Two swings of 0.15 s each, to -10, +10, -10 and then 0 degrees, so the dot ends upright
        // after 0.6 s. A 2 s pause follows, and SetLoops(-1) repeats the whole cycle forever.
        for (int i = 0; i < 2; i++) {
            //左转动画
            winPhoneRedDotSequence.Append(winPhoneRedDotPrefab.transform.DOLocalRotate(new Vector3(0f, 0f, -outjiao), 0.15f));

            //右转动画
            if (i == 1) {
                outjiao = 0f;
            }
            winPhoneRedDotSequence.Append(winPhoneRedDotPrefab.transform.DOLocalRotate(new Vector3(0f, 0f, outjiao), 0.15f));
        }

        //等待2秒
        winPhoneRedDotSequence.AppendInterval(2f);

        winPhoneRedDotSequence.SetLoops(-1);
    }

    //删除红点动画
    public void stop_win_phone_red_dot_ani() {
        // A sequence that is not playing is left alone.
        if (winPhoneRedDotSequence != null && winPhoneRedDotSequence.IsPlaying()) {
            //可重复播放，不可中途播放
            winPhoneRedDotSequence.Kill();
        }
    }

    //通过BOOL值设置
    public void StopOrPlayRedDotAni(bool yn) {
        if (yn) {
            play_win_phone_red_dot_ani();
        } else {
            stop_win_phone_red_dot_ani();
        }
    }

	//通知不会弹出广告
	public override bool tkOpenEvent() {
		return false;
	}
}
