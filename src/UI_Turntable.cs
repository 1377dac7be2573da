/*
 * Drives the wheel screen: pressing go asks the server for a spin, and the reply event starts a
 * scripted rotation of turnGO that lands on the slot chosen by TurnVarData. gzEventListener routes
 * the reply to beginTurn, which locks the UI and stops the idle light effect, or to turnFail.
 * idleEffectStopListener, the light-effect listener callback, then runs playTurnLogic. That
 * sequence accelerates, cruises and decelerates while a coroutine switches the character
 * animation. Its last callback blinks the selected slot, unlocks the UI and hands the result to
 * UI_TurnReward, and rewarded ads either add spins or set a multiplier buff through adReward.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class UI_Turntable : ABS_UI, LightEffectListenerEvent, GzEventInterface, ABS_AD_UI
{
    public const bool  isTestSta = false;

    public GameObject topMask;

    public AniEvent aniEvent;
    public float aniStartSpeed = 1;
    public float aniQuickSpeed = 2;
    public float aniStopSpeed = 1;
    /// <summary>
    /// Seconds before the end of the whole spin at which aniPlayRun switches the character from
    /// running to standing.
    /// </summary>
    public float diff_time_of_ani_stop = 2f;
    /// <summary>
    /// Seconds taken off stopTime for the animation-speed tween, so the character's speed settles
    /// before the wheel does.
    /// </summary>
    public float diff_time_of_ani_run_to_stop = 1.5f;    
    public Ease easeType = Ease.OutBounce;
    public bool test_play_title;
    public GameObject effectGO;
    public float time;
    public float light_stop_turn_wait_time = 3.5f;
    /// <summary>
    /// Extra degrees added to the deceleration phase so the wheel ends on the chosen slot; set in
    /// startPlayTurnLogic.
    /// </summary>
    public float final_angle;

    public GameObject turnGO;
    /// <summary>
    /// Degrees per slot; eight slots of 45 make a full circle, matching the eight reward_i nodes
    /// filled in refreshItemOfStageMode.
    /// </summary>
    public float one_turn_angle = 45f;

    public float turn_speed = 10f;
    public int turn_max_count = 5;
    public int cur_turn_count;

    /// <summary>
    /// Full revolutions for the three spin phases; with the defaults the wheel turns 3, then 5,
    /// then 3 more plus final_angle.
    /// </summary>
    public float startCount = 3;
    public float midCount = 5;
    public float stopCount = 3;

    /// <summary>
    /// Durations in seconds of the same phases; their sum, 11 by default, is also the run time
    /// handed to aniPlayRun.
    /// </summary>
    public float startTime = 3;
    public float midTime = 3;
    public float stopTime = 5;
    public int turn_final_value;

    public bool testPlayOnlyTurn;
    public bool test_playTurn;
    public bool test_playIdle;

    public LightEffect lightEffect;
    public UI_TurnReward turnReward;

    public Text txt_turn_count;
    public Text txt_turn_ad_count;

    public GameObject selectItem;


    public GameObject ui_add_count_msg;

    public GzEventSystem eventSystem = new GzEventSystem();

    public Button btn_go;
    public AutoScaleAni btn_go_ani;
    public Button btn_add_count;

    public GameObject ui_reward_node;

    public ABS_Delay_Show delayShow;

    public Text txt_show_tips;

    public override void init()
    {
        lightEffect.init();
        lightEffect.effectListener = this;

        turnReward.close();
        ui_add_count_msg.SetActive(false);

        // Each key is handled in gzEventListener, so init must run before any spin reply can
        // arrive.
        eventSystem.addEvent(24000, this);
        eventSystem.addEvent(41000, this);
        eventSystem.addEvent(41002, this);
        btn_go_ani = btn_go.GetComponent<AutoScaleAni>();

        // The ad-count label is only visible when the test logic check passes.
        if (SYRODOR_Drive.isTestLogic())
        {
            txt_turn_ad_count.gameObject.SetActive(true);
        }
        else
        {
            txt_turn_ad_count.gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (test_play_title)
        {
            test_play_title = false;
            playTitleEffect();
        }
        if (test_playTurn)
        {
            test_playTurn = false;
            startPlayTurnLogic();

        }
        if (test_playIdle)
        {
            test_playIdle = false;
            playIdle();
        }
        if (testPlayOnlyTurn)
        {
            testPlayOnlyTurn = false;
            playTurnLogic();
        }
    }

    public void playTitleEffect()
    {
        // Resetting to the origin first makes every replay start the drop from the same place.
        effectGO.transform.localPosition = default(Vector3);

        effectGO.transform.DOLocalMoveY(-81f, time).SetEase(easeType);
    }


    public void idleEffectStopListener()
    {
        lightEffect.startTurn(1);
        playTurnLogic();
    }
    /// <summary>
    /// Builds one DOTween sequence of three rotation phases, each using LocalAxisAdd so it adds to
    /// the current angle instead of setting an absolute one.
    /// </summary>
    public void playTurnLogic()
    {
        float tempAniStartSpeed = 0;
        float tempAniMidSpeed = 0;
        float tempAniStopSpeed = 0;

        tempAniStartSpeed = aniStartSpeed;
        tempAniMidSpeed = aniQuickSpeed;
        tempAniStopSpeed = aniStopSpeed;

        Sequence mySequence = DOTween.Sequence();
        // The coroutine runs alongside the sequence and is timed to the sum of the three phase
        // durations.
        StartCoroutine(aniPlayRun(startTime + midTime + stopTime));
        mySequence.Append(turnGO.transform.DOLocalRotate(new Vector3(0f, 0f, -360f * startCount), startTime, RotateMode.LocalAxisAdd).SetEase(Ease.InCubic));
        // Joined with the first rotation so the character's animation speed is tweened while the
        // wheel accelerates.
        mySequence.Join(DOTween.To(() => tempAniStartSpeed, x => { tempAniMidSpeed = x; aniEvent.ani.speed = tempAniMidSpeed; }, tempAniMidSpeed, startTime));
        mySequence.Append(turnGO.transform.DOLocalRotate(new Vector3(0f, 0f, -360f * midCount), midTime, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));

        // The light effect is told to stop only after the linear phase ends, just before
        // deceleration begins.
        mySequence.AppendCallback(() => { lightEffect.stopTurn(light_stop_turn_wait_time); });
        mySequence.Append(DOTween.To(() => tempAniStopSpeed, x => { tempAniStopSpeed = x; aniEvent.ani.speed = tempAniStopSpeed; }, aniStopSpeed, stopTime - diff_time_of_ani_run_to_stop));
        // Joined so rotation and animation slowdown start together. Example: showIndex 3 gives
        // final_angle 90, so this phase adds -1080 + 90 = -990 degrees.
        mySequence.Join(turnGO.transform.DOLocalRotate(new Vector3(0f, 0f, -360f * stopCount + final_angle), stopTime, RotateMode.LocalAxisAdd).SetEase(Ease.OutCubic));
        // Runs once the longest joined tween ends, that is when the wheel has stopped, then blinks
        // the selection and marks the lights as ended.
        mySequence.AppendCallback(() => { aniEvent.speed = 1f; showSelect(); lightEffect.setLightSta(LightSta.LS_END); });

        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(3);
    }

    public void playEffectStopListener()
    {
        Debug.LogError("正式的停止效果"+Time.time);
    }

    public void startPlayTurnLogic()
    {
        cur_turn_count = 0;
        TurnDictItem tdi = Singleton<TurnVarData>.Instance.getCurTurnDictItem();

        // showIndex is 1-based, so slot 1 needs no extra angle and slot 5 gives 4 × 45 = 180
        // degrees.
        final_angle = (tdi.showIndex - 1) * one_turn_angle;

        lightEffect.stopEffect();
    }
    public void playIdle()
    {
        lightEffect.setLightSta(LightSta.LS_STAY);
    }



    public override void openUI()
    {
        btn_go_ani.begin(true);
        refreshItemOfStageMode();

        base.openUI();
        playTitleEffect();
        lightEffect.setLightSta(LightSta.LS_STAY);
        UIManager.Instance.uiSubBackBtn.openUI();
        refreshCount();
    }
    public override void closeUI()
    {
        base.closeUI();
        UIManager.Instance.uiSubBackBtn.closeUI();
    }

    public void btnGoLogic()
    {
        // A server request is sent only while TurnVarData reports spins left, and the spin itself
        // waits for the reply event; when out of spins in the default stage, the add-count dialog
        // opens right away.
        if (Singleton<TurnVarData>.Instance.canTurn())
        {
            Singleton<TurnVarData>.Instance.SendProtocol_Turntable();

            Singleton<GzSoundResManager>.Instance.playAudioOfDefault(31);
        }
        else
        {
            Tips.ShowTips("转盘次数已用完");
            if (StageTempSystem.Instance().isDefaultStage())
            {
                btn_addLogic();
            }
        }
    }

    /// <summary>
    /// Loops the run animation and switches to stand diff_time_of_ani_stop seconds before the spin
    /// ends (11 - 2 = 9 s by default). It holds that for one stand clip length, then plays the stop
    /// animation.
    /// </summary>
    IEnumerator aniPlayRun(float runTime)
    {
        aniEvent.playAni(aniEvent.getAniName(AniType.turn_role_run), true, 1);

        float standTime = aniEvent.getClipLen(AniType.stand);

        yield return new WaitForSeconds(runTime - diff_time_of_ani_stop);
        // Speed is reset because the spin tweens changed it.
        aniEvent.ani.speed = 1f;
        aniEvent.playAni(aniEvent.getAniName(AniType.stand), true, 1);
        yield return new WaitForSeconds(standTime);
        aniEvent.playAni(aniEvent.getAniName(AniType.turn_role_stop), true, 1);
    }


    /// <summary>
    /// Mask, go button, add-count button and back button are all disabled for the spin; unlockUI
    /// reverses each step and restarts the go button animation.
    /// </summary>
    public void lockUI()
    {
        topMask.gameObject.SetActive(true);
        btn_go.enabled = false;

        btn_add_count.enabled = false;

        UIManager.Instance.uiSubBackBtn.setEnable(false);
    }

    public void unlockUI()
    {
        topMask.gameObject.SetActive(false);
        btn_go.enabled = true;

        btn_add_count.enabled = true;

        UIManager.Instance.uiSubBackBtn.setEnable(true);
        btn_go_ani.begin(true);
    }


    public void refreshCount()
    {
        if (StageTempSystem.Instance().isDefaultStage())
        {
            txt_turn_count.text = Singleton<TurnVarData>.Instance.getDefaultTurnCount().ToString()+"次" ;

            // Shows ad-based additions against a fixed cap of 5.
            txt_turn_ad_count.text = Singleton<TurnVarData>.Instance.getDefaultTurnADCount() + "/" + 5;

            btn_add_count.gameObject.SetActive(true);
        }
        else
        {
            // Non-default stages use the match count and offer no ad-based additions.
            txt_turn_count.text = Singleton<TurnVarData>.Instance.getMatchTurnCount().ToString() + "次";
            
            btn_add_count.gameObject.SetActive(false);
            txt_turn_ad_count.text = "";
        }
    }

    public void btn_addLogic()
    {
        // When additions are allowed, the confirm dialog is shown through delayShow along with a
        // banner; btn_add_count_ui_ok or btn_add_count_ui_close hides it again.
        if (Singleton<TurnVarData>.Instance.canAddTurnCount())
        {
            delayShow.delayShow();
            ui_add_count_msg.SetActive(true);
            AndroidGameManager.ShowBanner();
        }
        else
        {
            Tips.ShowTips("广告增加转盘次数已用完,请明日再试");
        }
    }
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 24000:
                refreshCount();
                break;
            case 41000:
                beginTurn();
                break;
            case 41002:
                turnFail();
                break;
        }
    }

    public void turnFail()
    {
        UI_Tips.ShowDebugTips("服务器验证失败,请重登再试");
        UI_Tips.ShowTips("未知错误,请稍后再试");
    }

    /// <summary>
    /// Runs when the server accepts the spin: the go animation stops, the UI locks and the slot
    /// highlight stays hidden until the new result blinks.
    /// </summary>
    public void beginTurn()
    {
        btn_go_ani.stop();
        Debug.LogError("开始转");
        lockUI();

        startPlayTurnLogic();
        selectItem.SetActive(false);
    }


    public void showSelect()
    {
        StartCoroutine(showSelectLogic());
    }

    IEnumerator showSelectLogic()
    {
        selectItem.SetActive(true);

        // Each pass turns the highlight off and then on, each for select_show_time; with the
        // defaults, three passes take 1.5 s and end visible.
        for (int i = 0; i < select_show_index; i++)
        {
            yield return new WaitForSeconds(select_show_time);
            selectItem.SetActive(false);
            yield return new WaitForSeconds(select_show_time);
            selectItem.SetActive(true);
        }

        // The UI unlocks and the reward popup is filled from the server turn id only after
        // blinking; the task trigger and tracking event follow, the event name depending on stage
        // mode.
        unlockUI();
        turnReward.setRewardAndShow(Singleton<TurnVarData>.Instance.cur_turn_server_turn_id);
        Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_TURNTABLE);
        if (StageTempSystem.Instance().isDefaultStage())
        {
            ABS_SYRODOR_TK.TKEvent("TK_UI_SHOW_OF_TURN_DEFAULT");
        }
        else
        {
            ABS_SYRODOR_TK.TKEvent("TK_UI_SHOW_OF_TURN_SCORE");
        }
    }

    public void btn_add_count_ui_ok()
    {
        Debug.LogError("增加次数");
        // The dialog closes only if a rewarded ad is ready; the spin count itself is added later
        // in adReward.
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true))
        {
            
            GameAD.ShowRewardAD(AD_Param.GetTurnAddCountParam());
            ui_add_count_msg.SetActive(false);
            AndroidGameManager.closeBannerAd();

        }
    }

    public void btn_add_count_ui_close()
    {
        ui_add_count_msg.SetActive(false);
        AndroidGameManager.closeBannerAd();
    }

    /// <summary>
    /// Called when an ad pays out: an add-count ad adds a spin through TurnVarData, and a
    /// multiplier ad stores param.param as the buff that UI_TurnReward passes into the next reward
    /// item.
    /// </summary>
    public void adReward(AD_Param param)
    {
        switch (param.ad_show_type)
        {
            case AD_ShowType.AD_TURN_ADD_COUNT:
                Singleton<TurnVarData>.Instance.logicADAddCount();
                break;
            case AD_ShowType.AD_TURN_MULTIPLE:
                Singleton<TurnVarData>.Instance.setTurnBuffCount(param.param);
                Debug.LogError("获得 转盘 广告 翻倍奖励" + Singleton<TurnVarData>.Instance.cur_turn_buff_count);
                break;
        }
    }

    public void adOver()
    {

    }

    /// <summary>
    /// Fills the eight wheel slots from the default or match turn table, depending on stage mode.
    /// Child reward_i shows the item with showIndex i + 1, with its description and its icon
    /// resized to the texture rect.
    /// </summary>
    public void refreshItemOfStageMode()
    {
        Image img_t;
        TurnDictSystem tds;
        if (StageTempSystem.Instance().isDefaultStage())
        {
            tds = TurnDictManager.Instance.getDefaultTurn();
            txt_show_tips.text = "每日0时,剩余次数增至5次";
        }
        else
        {
            tds = TurnDictManager.Instance.getMatchTurn();
            txt_show_tips.text = "每次通过大关卡可以获得1次抽奖";
        }

        for (int i = 0; i < 8; i++)
        {
            img_t = ui_reward_node.transform.Find("reward_" + i).GetChild(0).GetComponent<Image>() ;

            Text txt_v = img_t.transform.GetChild(0).GetComponent<Text>();

            TurnDictItem tdi = tds.getItemOfShowIndex(i + 1);
            RewardItem ri = tdi.getRewardItem(1);
            txt_v.text = tdi.desc;
            img_t.sprite = UtilOfPrefab.GetSprite("public/" + tdi.iconPath);
            img_t.GetComponent<RectTransform>().sizeDelta = img_t.sprite.textureRect.size;
        }
    }

    /// <summary>
    /// Blink interval in seconds and number of off/on passes used by showSelectLogic.
    /// </summary>
    public float select_show_time = 0.25f;
    public int select_show_index = 3;


}
