/*
 * Runs the win-phone activity panel: sign-in marks, an 8-slot prize wheel, and progress bars for
 * phone and red-packet pieces, all read from GameWinPhoneData. Sign-ins and spins are paid for
 * with reward ads. adReward updates local counters and sends a protocol. Events 220001 and 220002
 * then refresh the view, open the reward panel or start the wheel animation. Slot icons and labels
 * are filled on the first open only, the other views on every open. While the wheel sequence
 * plays, every button except the two panel-close ones is ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_WinPhone : ABS_UI, GzEventInterface , ABS_AD_UI
{
    public List<Text> sign_item_text_list = new List<Text>();
    public List<GameObject> sign_item_select_list = new List<GameObject>();
    public List<Sprite> sign_icon_sta = new List<Sprite>();

    public List<Image> turntable_icon_list = new List<Image>();
    public List<Text> turntable_name_list = new List<Text>();
    public List<Sprite> prop_icon_sp_list = new List<Sprite>();
    /// <summary>
    /// Icon sizes are indexed by reward_type, in parallel with prop_icon_sp_list; four entries give
    /// valid types 0 to 3.
    /// </summary>
    public Vector2[] prop_icon_size_list = new Vector2[] {
        new Vector2(56,76),
        new Vector2(57,70),
        new Vector2(56,76),
        new Vector2(70,58)
    };


    public Image exchange_phone_slider;
    public Text exchange_phone_num;
    public Text turntable_num_text;
    /// <summary>
    /// Declared as float so piece counts divide as floats. For example, 37 / 100f gives a fill of
    /// 0.37 instead of integer 0.
    /// </summary>
    public const float MAX_PHONE_CHIP_NUM = 100f;


    public const float MAX_RED_PACKAGE_CHIP_NUM = 100f;
    public GameObject turntable_select;
    public Image exchange_red_package_slider;
    public Text exchange_red_package_num;
    /// <summary>
    /// Wheel position kept as a running counter during a spin. Afterwards it is folded back into
    /// 0..7 so the next spin starts from the highlighted slot.
    /// </summary>
    public int curTurntabelIndex = 0;

    public const string WIN_PHONE_CONTEXT = "1.进入活动界面进行签到可获得手机碎片，最多可签到7天\r\n2.每通关一个大关卡，即可获得1次抽奖机会，抽奖可获得红包碎片或者手机碎片\r\n3.红包兑换：集齐红包碎片可领取至【我的红包】\r\n4.手机兑换：集齐手机碎片后需先填写收获地址才可兑换实物手机奖品，每个用户最多兑换一台，兑换成功后工作人员会在7个工作日内完成审核并与您联系确认信息";


    

    

    

    public GzEventSystem eventSystem = new GzEventSystem();

    public GameObject pop_panel;
    public Text context_text;

    public GameObject reward_panel;
    public Image reward_icon;
    public Text reward_text;

    public Image sign_btn_icon;

    private bool isFirstOpen = true;

    public GameObject turntable_btn;
    

    /// <summary>
    /// Full laps added to each spin. The 8 in startTurntableAni is the slot count.
    /// </summary>
    public int circleNum = 8;

    private Sequence turntableSequence;


    public Transform contentTf;

    public float turntableAniTime = 5f;

    public override void init()
    {
        

        // 220000 refreshes sign and spin counts, 220001 handles a completed sign-in, and 220002
        // starts the wheel.
        eventSystem.addEvent(220000, this);
        eventSystem.addEvent(220001, this);
        eventSystem.addEvent(220002, this);
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 220000:
                refreshSignInfo();
                refreshTurntableInfo();
                break;
            case 220001:
                refreshSignInfo();
                refreshPhonePieceInfo();
                // The dictionary key is the new signCount, so a third sign-in shows the reward
                // stored under key 3.
                WinPhoneSignDicItem signItem = WinPhoneSignDicSystem.Instance.getItemOfKey(Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signCount);
                openRewardPanel(signItem.reward_type, "手机碎片X" + signItem.reward_num);
                break;
            case 220002:
                startTurntableAni();
                break;
        }
    }


    public override void openUI()
    {
        base.openUI();
        // Slot data and the endless button pulse are set up once. Running startTurntableBtn again
        // would stack another looping tween on the button.
        if (isFirstOpen)
        {
            initBaseInfo();
            isFirstOpen = false;
        }

        initInfo();
    }


    
    public void initBaseInfo()
    {
        
        int count = sign_item_text_list.Count;
        for (int i = 0; i < count; i++)
        {
            // Dictionary keys are 1-based, so label i shows the reward for key i + 1.
            sign_item_text_list[i].text = "手机碎片X" + WinPhoneSignDicSystem.Instance.getItemOfKey(i + 1).reward_num;
        }

        int turntableCount = turntable_icon_list.Count;
        for (int i = 0; i < turntableCount; i++)
        {
            WinPhoneTurntableDicItem turntableItem = WinPhoneTurntableDicSystem.Instance.getItemOfKey(i + 1);

            // reward_type picks both the sprite and its size from the parallel lists.
            turntable_icon_list[i].sprite = prop_icon_sp_list[turntableItem.reward_type];

            turntable_icon_list[i].GetComponent<RectTransform>().sizeDelta = prop_icon_size_list[turntableItem.reward_type];

            turntable_name_list[i].text = turntableItem.desc;

        }
        startTurntableBtn();
    }

    public void checkContentPos()
    {
        if (Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signFlag == 0)
        {
            // The content sits at y 0 while signFlag is 0 and moves to y 640 once it is set.
            contentTf.localPosition = new Vector3(45, 0 , 0);
        }
        else
        {
            contentTf.localPosition = new Vector3(45, 640, 0);
        }
    }

    public void initInfo()
    {
        reward_panel.SetActive(false);
        pop_panel.SetActive(false);


        checkContentPos();
        refreshPhonePieceInfo();
        refreshSignInfo();
        refreshTurntableInfo();
        refreshRedPackageInfo();

    }



    public void refreshSignInfo()
    {
        sign_btn_icon.sprite = sign_icon_sta[Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signFlag];

        int signCount = sign_item_select_list.Count;
        int curSignCount = Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signCount;
        for(int i = 0; i < signCount; i++)
        {
            // Marks the first curSignCount items. With signCount 3, items 0, 1 and 2 are active;
            // with 0, none are.
            sign_item_select_list[i].SetActive(i <= (curSignCount-1));
            
        }


    }


    public void refreshPhonePieceInfo()
    {
        int curPieceCount = Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.phonePieceCount;

        exchange_phone_slider.fillAmount = curPieceCount / MAX_PHONE_CHIP_NUM;

        // A float 100 prints without decimals, so 37 pieces reads "37/100".
        exchange_phone_num.text = curPieceCount + "/" + MAX_PHONE_CHIP_NUM;
    }

    

    public void refreshRedPackageInfo()
    {
        int curPieceCount = Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.redpacketPieceCount;

        exchange_red_package_slider.fillAmount = curPieceCount / MAX_RED_PACKAGE_CHIP_NUM;

        exchange_red_package_num.text = curPieceCount + "/" + MAX_RED_PACKAGE_CHIP_NUM;
    }

    public void refreshTurntableInfo()
    {
        int count = Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.turntableCount;
       
        turntable_num_text.text = "剩余次数："+count+"次";
    }


    public void startTurntableAni()
    {
        refreshTurntableInfo();
        // index is 1-based like the dictionary keys, so subtracting 1 gives slot 0..7.
        int endTurntableIndex = Singleton<GameWinPhoneData>.Instance.winPhoneTurntableData.index - 1;
        // With circleNum 8 and index 3, the end slot is 2 and the target is 8 * 8 + 2 = 66.
        // Starting from 2, that is 64 steps, exactly eight laps that end on slot 2.
        int turntableIndex = circleNum * 8 + endTurntableIndex;

        turntableSequence = DOTween.Sequence();

        turntableSequence.Append(
            DOTween.To(() => curTurntabelIndex, x => {
                if (curTurntabelIndex != x)
                {
                    // The highlight is reparented under the slot's parent with a zero local
                    // position, so it takes that parent's position.
                    turntable_select.transform.parent = turntable_icon_list[x % 8].transform.parent;
                    turntable_select.transform.localPosition = Vector3.zero;
                    curTurntabelIndex = x;
                }
               
                }, turntableIndex, turntableAniTime
            ).SetEase(Ease.InOutQuart)
            );

        turntableSequence.AppendCallback(() =>
        {
            // Folds the counter back into 0..7, so the next spin starts from this slot rather than
            // from 66.
            curTurntabelIndex = endTurntableIndex % 8;
            WinPhoneTurntableDicItem winPhoneTurntableItem = WinPhoneTurntableDicSystem.Instance.getItemOfKey(curTurntabelIndex + 1);

            refreshRedPackageInfo();
            refreshPhonePieceInfo();

            // The piece bars are redrawn from GameWinPhoneData before the reward panel opens.
            openRewardPanel(winPhoneTurntableItem.reward_type, winPhoneTurntableItem.desc);

        });



    }

    public void btn_exchange_phone()
    {
        if (SequenceIsPlaying())
        {
            return;
        }
        // Shows the same insufficient-pieces message as btn_get_phone_address, without checking
        // the piece count.
        context_text.text = "手机碎片不足，参与本活动可获得";
        context_text.alignment = TextAnchor.MiddleCenter;
        context_text.fontSize = 28;
        pop_panel.SetActive(true);
    }


    public void btn_exchange_phone_help()
    {
        if (SequenceIsPlaying())
        {
            return;
        }

        // The rules text is long, so it uses left alignment and font size 20 instead of the
        // centred size 28 used for short messages.
        context_text.text = WIN_PHONE_CONTEXT;
        context_text.alignment = TextAnchor.MiddleLeft;
        context_text.fontSize = 20;
        pop_panel.SetActive(true);
    }

    public void btn_get_phone_address()
    {
        if (SequenceIsPlaying())
        {
            return;
        }
        context_text.text = "手机碎片不足，参与本活动可获得";
        context_text.alignment = TextAnchor.MiddleCenter;
        context_text.fontSize = 28;
        pop_panel.SetActive(true);
    }

    public void btn_sign()
    {
        if (SequenceIsPlaying())
        {
            return;
        }

        // Sign-in is offered only while signFlag is 0; adRewardOfSign sets it to 1.
        if(Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signFlag == 0)
        {
            if(AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, true))
            {
                GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_WIN_PHONE_SIGN, 0), false, true);
            }
        }
       
        
    }

    public void btn_begin_turntable()
    {
        if (SequenceIsPlaying())
        {
            return;
        }

        int count = Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.turntableCount;
        // With no spins left, a tip is shown instead of an ad.
        if (count > 0)
        {
            if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, true))
            {
                GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_WIN_PHONE_TURN, 0), false, true);
            }
        }
        else
        {
            UI_Tips.ShowTips("通关大关卡可获得抽奖次数！");
        }
        


    }

    public void btn_exchange_red_package()
    {
        if (SequenceIsPlaying())
        {
            return;
        }
        context_text.text = "红包碎片不足，参与本活动可获得";
        context_text.fontSize = 28;
        context_text.alignment = TextAnchor.MiddleCenter;
        pop_panel.SetActive(true);
    }


    public void btn_close_pop_panel()
    {
        pop_panel.SetActive(false);
    }

    public void openRewardPanel(int reward_type, string reward_name)
    {
        reward_icon.sprite = prop_icon_sp_list[reward_type];
        float aniScalea = 2.4f;
        // Scaled by 2.4, so a (56, 76) icon becomes (134.4, 182.4).
        reward_icon.GetComponent<RectTransform>().sizeDelta = prop_icon_size_list[reward_type] * aniScalea;

        reward_text.text = reward_name;

        reward_panel.SetActive(true);
    }


    public void btn_close_reward_panel()
    {
        reward_panel.SetActive(false);
    }

    public void btn_close()
    {
        if (SequenceIsPlaying())
        {
            return;
        }
        // Closes through UIManager with the same arguments backUIToLogin uses.
        UIManager.Instance.closeUI(null, true, true);
    }

    public bool SequenceIsPlaying()
    {
        // False before the first spin and whenever the sequence is not playing.
        return turntableSequence != null && turntableSequence.IsPlaying();
    }

    public void startTurntableBtn()
    {
        // Pulses the button's scale toward 1.1 and back every 0.4s, forever, using Yoyo.
        turntable_btn.transform.DOScale(1.1f, 0.4f).SetLoops(-1, LoopType.Yoyo);
    }

    #region 广告代码
    public void adReward(AD_Param param)
    {
        switch (param.ad_show_type)
        {
            case AD_ShowType.AD_T_WIN_PHONE_SIGN:
                adRewardOfSign();
                break;
            case AD_ShowType.AD_T_WIN_PHONE_TURN:
                adRewardOfTurn();
                break;
        }
    }


    public void adRewardOfTurn()
    {
        // The count is decremented locally before the protocol is sent. The wheel itself starts
        // when event 220002 is handled.
        Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.turntableCount -= 1;
        SendProtocolLogic.SendProtocol_WinPhoneTurnTable();
        refreshTurntableInfo();
    }

    public void adRewardOfSign()
    {
        // Setting the flag locally makes btn_sign ignore further presses. The sign count and
        // reward panel follow when event 220001 is handled.
        Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signFlag = 1;
        SendProtocolLogic.SendProtocol_Sign();
        sign_btn_icon.sprite = sign_icon_sta[Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signFlag];
    }

    public void adOver()
    {
    }

    #endregion
}
