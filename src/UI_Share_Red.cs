/*
 * Runs the invitation dividend wheel with four tiers (selectType 0–3, table IDs 101–104). A spin
 * flows as follows. btn_ADLuckDraw checks today's effective invitations and the remaining spins,
 * then shows a reward ad. adReward calls btn_LuckDraw, which raises the wait mask and sends the
 * spin protocol. The reply comes back as Event_S_LuckDraw or Event_F_LuckDraw through
 * gzEventListener. On success, a highlight box runs circleNum laps over eight cells, stops on the
 * reward cell, and showRewardLogic updates Singleton<GameShareRedData> and shows the reward popup.
 * Update refreshes the time label every second and pops any increase in the total value every ten
 * seconds.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class UI_Share_Red : ABS_UI, ABS_AD_UI, GzEventInterface
{
    /// <summary>
    /// init registers this panel here for both spin-result events.
    /// </summary>
    public GzEventSystem eventSystem = new GzEventSystem();

    public Text txt_day_rmb;                    // 每日分红金额
    public List<Image> btn_def_share_type_list = new List<Image>();

    public int selectType = 0;                  // 当前选择的转盘类型
    public GameObject img_Light;                // 高亮框
    public int circleNum = 4;                   // 转盘转几圈
    /// <summary>
    /// Current highlight cell, 0–7. showLight sets it, and the spin tween reads it as its starting
    /// value.
    /// </summary>
    public int selectIndex = -1;                // 高亮框选择到哪个格子
    public int rewardIndex = -1;                // 高亮要到哪个格子
    public float aniTime = 3.5f;                // 跳跃时间

    public Text txt_cur_share_red_title;        // 当前分红鼠物品
    public Text txt_self_invitation_count;      // 有效邀请人数
    public Text txt_self_share_red_value;       // 总价值
    public List<Text> txt_ItemTimeList = new List<Text>();  // 物品时间
    public GameObject mask_waitProtocol;                    // 等待协议遮罩
    public float pop_add_value_stop_time = 0.5f;            // 分享价值文本弹出动画在数字不变前，浮动多少时间

    /// <summary>
    /// Total value from the last check, in hundredths (the display divides by 100). The difference
    /// against the new value is what gets popped.
    /// </summary>
    public int oldValue = 0;                    // 旧值
    /// <summary>
    /// Accumulates frame time for the one-second label refresh in Update.
    /// </summary>
    public float secTime = 0;
    /// <summary>
    /// Accumulates frame time for the ten-second value check. openUI resets it.
    /// </summary>
    public float time = 0;
    public Text txt_addShareRedValue;           // 增加的分享价值
    /// <summary>
    /// The colour (255, 61, 61) normalised to 0–1. The pop text is reset to it before and after
    /// each animation.
    /// </summary>
    public Color txt_addRedValueColor = new Color(255f / 255f, 61f / 255f, 61f / 255f, 255f / 255f);
    public UI_Invitation_Log ui_invitationLog;  // 邀请记录的物
    /// <summary>
    /// Kept so a new pop can kill a sequence that is still playing.
    /// </summary>
    private Sequence addEffectSequence = null;

    public bool testPop = false;

    /// <summary>
    /// Hides the pop text, the wait mask, both tip overlays and the reward popup, and closes the
    /// invitation log after initialising it.
    /// </summary>
    public override void init()
    {
        txt_addShareRedValue.gameObject.SetActive(false);
        eventSystem.addEvent(GzEventKey.Event_F_LuckDraw, this);
        eventSystem.addEvent(GzEventKey.Event_S_LuckDraw, this); 
        mask_waitProtocol.SetActive(false);
        ui_invitationLog.init();
        ui_invitationLog.closeUI();

        btn_HideTipsMessage();
        btn_HideTips2Message();
        ui_reward.btnClose();
    }

    private void Start()
    {

    }

    private void Update()
    {
        secTime += Time.deltaTime;
        time += Time.deltaTime;

        // Setting the timer to zero drops any overshoot past ten seconds.
        // refreshSelfShareRed(true) pops the increase if the value changed.
        if (time > 10f)
        {
            timeSecLogic();
            time = 0;       // 计时归零
        }
        if (secTime > 1f)
        {
            secTime = 0;
            refreshOfOnlyTime();
        }

        // Setting testPop in the inspector plays the pop once and then clears itself.
        if (testPop)
        {
            testPop = false;
            playAddEffect();
        }

        if (testShow)
        {
            testShow = false;
            Debug.LogError(GameSelfShareRedData.day_share_red_value);
        }
    }

    public void btn_Close()
    {
        UIManager.Instance.closeUI(null, true, true);
    }

    public void btn_invitationFriend()
    {
        UIManager.Instance.openUI(UIManager.Instance.uiShareFriend, true, true);
    }

    /**
     * 幸运转盘
     */
    public void btn_LuckDraw()
    {
        // 等待遮罩 设置激活
        mask_waitProtocol.SetActive(true);
        // The table ID comes from the current tab. The mask stays up until luckDrawSuccess or
        // luckDrawFail lowers it.
        SendProtocolLogic.SendProtocol_LuckDraw(getTableID());
    }

    public void btn_ADLuckDraw()
    {
        // canTurn needs both enough invitations for this tier and at least one remaining spin. The
        // trace below logs both counts.
        bool success = canTurn();
        StringBuffer sb = new StringBuffer();
        sb.append("点击分红转盘");
        sb.append("当前选项档位是" + selectType + " 累计条件为 " + getNeedShareCount());
        sb.append("今日累计" + getCurDayShareCount() + " 剩余 " + getCanTurnCount(getTableID()));
        sb.append("是否可转" + success.ToString());
        Debug.LogError(sb.getMessage());
        if (success)
        {
            // The ad is shown only if one is ready. Its reward comes back through adReward.
            if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, true))
            {
                GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_SHARE_RED, 0), false, true);
            }
        }
        else
        {
            // 显示友情提示
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.TXT_RED_TURN_ERROR_OF_INVITATION_NO_ENOUGH);
        }
    }

    public void btn_PickUpCash()
    {
        UIManager.Instance.uiPickupCash.setType(PickType.PT_TURN);
        UIManager.Instance.openUI(UIManager.Instance.uiPickupCash, true, true);
    }

    public void btn_ShowInvitationLog()
    {
        ui_invitationLog.openUI();
    }

    public void adReward(AD_Param param)
    {
        // Only the dividend-wheel ad type starts a spin. Other ad types are ignored.
        AD_ShowType ast = param.ad_show_type;
        switch (ast)
        {
            case AD_ShowType.AD_T_SHARE_RED:
                btn_LuckDraw();
                break;
            default:
                break;
        }
    }

    public void adOver()
    {
        
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case GzEventKey.Event_S_LuckDraw:
                luckDrawSuccess((Protocol_Data_Turntable)eventParam.objParam);
                break;
            case GzEventKey.Event_F_LuckDraw:
                luckDrawFail(eventParam);
                break;
            default:
                break;
        }
        // Runs after either result, so the button greys out once the last spin is used.
        refreshBtnSta();
    }

    public void btn_type0()
    {
        selectTypeLogic(0);
    }
    public void btn_type1()
    {
        selectTypeLogic(1);
    }
    public void btn_type2()
    {
        selectTypeLogic(2);
    }
    public void btn_type3()
    {
        selectTypeLogic(3);
    }

    /// <summary>
    /// Sprite names are built from the tier index, e.g. index 2 selected gives
    /// "btn/btn_share_red_type_2_sel". The old button is reset to its _def sprite before selectType
    /// changes. index must be a valid position in btn_def_share_type_list.
    /// </summary>
    private void selectTypeLogic(int index)
    {
        // 去除旧的按钮激活
        btn_def_share_type_list[selectType].sprite = UtilOfPrefab.GetSprite("btn/btn_share_red_type_" + selectType + "_def");
        GzUguiTools.ReSizeImg(btn_def_share_type_list[selectType]);

        selectType = index;

        // 激活新的按钮
        btn_def_share_type_list[selectType].sprite = UtilOfPrefab.GetSprite("btn/btn_share_red_type_" + selectType + "_sel");
        GzUguiTools.ReSizeImg(btn_def_share_type_list[selectType]);

        // 确定新的
        refreshTime();
        refreshText();
        refreshBtnSta();
    }

    public void refresh()
    {
        refreshOther();
        refreshTime();
        refreshOfOnlyTime();
        refreshSelfShareRed(false);
        refreshText();
        refreshBtnSta();
    }

    public void refreshTime()
    {
        // Tier n maps to table 101+n, the same mapping as getTableID.
        int start_id = 101;
        TurnDictSystem tds = TurnDictManager.Instance.getItemOfKey(start_id + selectType);

        for (int i = 0; i < txt_ItemTimeList.Count; i++)
        {
            // showIndex is 1-based, so label i shows the entry with showIndex i+1. Labels without
            // an entry keep their old text.
            TurnDictItem tdi = tds.getItemOfShowIndex(i + 1);
            if (tdi != null)
            {
                txt_ItemTimeList[i].text = tdi.desc;
            }
        }
    }

    public override void openUI()
    {
        /**
         * 当前拿到的分红鼠   字符串
         * 
         * 打开时，初始化选择类型为默认0 刷新
         * 
         * 隐藏高亮框 刷新
         * 
         * 请求 获取 邀请记录
         */
        time = 0;
        // The order matters. Tier 0 is selected and all labels refreshed before the highlight is
        // hidden, and the invitation log is requested last.
        base.openUI();
        selectTypeLogic(0);
        refresh();
        hideLight();
        getInvitationLog();
    }

    public bool testShow = false;

    public void luckDrawSuccess(Protocol_Data_Turntable data)
    {
        mask_waitProtocol.SetActive(false);
        // 转动分享转盘回调

        int selectTypeOfProtocol = data.tableId - 101;
        selectTypeLogic(selectTypeOfProtocol);

        int rewardIndexOfProtocol = data.index;
        StringBuffer sb = new StringBuffer();
        sb.append("转盘分红 第" + rewardIndexOfProtocol + "项(非显示顺序)");
        sb.append("转盘ID" + data.tableId + "道具ID" + data.propId + " 本次奖励多少钱(单位 分)" + data.rewardNum);
        // Stores the server's lastNum as the player's current dividend value before the animation
        // starts.
        Singleton<GameShareRedData>.Instance.selfShareRedData.self_share_red_value = data.lastNum;
        // Looks up by the protocol's reward index, not the display order. showIndex is 1-based and
        // becomes the 0-based cell used by the highlight.
        TurnDictItem tdi = TurnDictManager.Instance.getItemOfKey(data.tableId).getItemOfKey(data.index);
        sb.append("显示顺序为" + tdi.showIndex);
        rewardIndex = tdi.showIndex - 1;
        showLight(tdi.showIndex - 1);
        Debug.LogError(sb.getMessage());
        showRewardAni(tdi);
    }

    public void showRewardLogic(TurnDictItem tdi)
    {
        // Uses one spin of this tier and extends the held time by reward_num minutes counted in
        // 100-ns ticks. For example, "30" gives 30 × 60 × 1000 × 10000 = 18,000,000,000.
        Singleton<GameShareRedData>.Instance.subTurnShareRedCount(tdi.turn_type);
        Singleton<GameShareRedData>.Instance.selfShareRedData.addLastTime(long.Parse(tdi.reward_num) * 60L * 1000L * 10000L);

        ui_reward.show(GzGetBindType.GGBT_REWARD_2002, false);
        ui_reward.txt_aniName.text = "限时分红鼠";

        refreshText();
    }

    public void luckDrawFail(GzEventParam param)
    {
        if (param.getParamOfString() != null)
        {
            UI_Tips.ShowTips(param.getParamOfString());
        }
        else
        {
            UI_Tips.ShowTips("转盘失败");
        }
        mask_waitProtocol.SetActive(false);
    }

    public void showLight(int _selectIndex)
    {
        selectIndex = _selectIndex;
        // (x,y) 
        int[,] img_posList = new int[,]{
            {-125, +125},
            {0, +125},
            {125, +125},
            {+125, 0},
            {+125, -125},
            {0, -125},
            {-125, -125},
            {-125, 0}
        };

        img_Light.transform.localPosition = new Vector3(img_posList[selectIndex, 0], img_posList[selectIndex, 1], 0);
        img_Light.SetActive(true);
    }

    public void hideLight()
    {
        img_Light.SetActive(false);
    }

    public void refreshOther()
    {
        txt_day_rmb.text = "每日" + Singleton<GameShareRedData>.Instance.shareRedInfo.hamsterIncome.ToString() + "元";
        txt_self_invitation_count.text = Singleton<GameShareRedData>.Instance.invitationLogSystem.getAllEffectiveInvitationCount().ToString();
    }

    public void refreshOfOnlyTime()
    {
        long time_1 = Singleton<GameShareRedData>.Instance.selfShareRedData.getLastTime();
        // Zero means no dividend mouse is held. Any other value is scaled by 1000 × 10000 before
        // formatting.
        if (time_1 == 0)
        {
            txt_cur_share_red_title.text = "未获得分红鼠";
        }
        else
        {
            txt_cur_share_red_title.text = TimeTools.getFullTime(time_1 * 1000 * 10000);
        }

        
    }

    public void refreshSelfShareRed(bool jumpWord = false)
    {
        StringBuffer sb = new StringBuffer();
        GameSelfShareRedData gssrd = Singleton<GameShareRedData>.Instance.selfShareRedData;
        int curValue = gssrd.getCurShowGetAllShareRed();
        // Shown in units, e.g. 1234 becomes "12.34".
        txt_self_share_red_value.text = (curValue/100f).ToString();
        sb.append("进行刷新分红值");
        sb.append("当前 curValue " + curValue + " jumpWord " + jumpWord.ToString());
        // refresh passes false, so opening the panel only records the value. The ten-second check
        // passes true and pops the difference. oldValue is updated in both cases.
        if (jumpWord)
        {
            sb.append("oldValue " + oldValue);
            if (oldValue != gssrd.getCurShowGetAllShareRed())
            {
                // 弹出时 这里显示差值
                txt_addShareRedValue.text = ((curValue - oldValue)/100f).ToString();
                playAddEffect();
                sb.append("本次应跳出" + (curValue- oldValue));
            }
        }
        oldValue = gssrd.getCurShowGetAllShareRed();
        sb.append("重置旧值为" + oldValue);
        Debug.Log(sb.getMessage());
    }

    public void timeSecLogic()
    {
        refreshSelfShareRed(true);
    }

    public void playAddEffect()
    {
        // Kills a running pop first so two sequences never drive the same text.
        if (addEffectSequence != null && addEffectSequence.IsPlaying())
        {
            addEffectSequence.Kill();
        }

        addEffectSequence = DOTween.Sequence();
        txt_addShareRedValue.transform.localPosition = Vector3.zero;
        txt_addShareRedValue.color = txt_addRedValueColor;
        txt_addShareRedValue.gameObject.SetActive(true);
        // The text moves up 50 while fading out over 0.5 s, waits pop_add_value_stop_time, then is
        // reset and hidden.
        addEffectSequence.Append(txt_addShareRedValue.transform.DOLocalMoveY(50, 0.5f));
        addEffectSequence.Join(txt_addShareRedValue.DOFade(0, 0.5f).SetEase(Ease.InQuad));
        addEffectSequence.AppendInterval(pop_add_value_stop_time);

        addEffectSequence.AppendCallback(() =>
        {
            txt_addShareRedValue.transform.localPosition = Vector3.zero;
            txt_addShareRedValue.color = txt_addRedValueColor;
            txt_addShareRedValue.gameObject.SetActive(false);
        });
    }

    public void stopAddEffect()
    {
        if (addEffectSequence != null && addEffectSequence.IsPlaying())
        {
            addEffectSequence.Kill();
        }
    }


    public GameObject bg_tips_message;

    public void showTipsMessage()
    {
        bg_tips_message.SetActive(true);
    }

    public void btn_HideTipsMessage()
    {
        bg_tips_message.SetActive(false);
    }


    public GameObject bg_tips2_message;
    public Text txt_tips2_content;

    public void showTips2Message()
    {
        // The activity threshold in the tip comes from HotDownConfig.
        string word = "有效用户是指单日活跃值达到" + Singleton<HotDownConfig>.Instance.oneDayActivityValue + "的用户。\r\n" + "受邀用户仅当日有效。";
        txt_tips2_content.text = word;

        bg_tips2_message.SetActive(true);
    }

    public void btn_HideTips2Message()
    {
        bg_tips2_message.SetActive(false);
    }

    /**
     * 能操作的逻辑
     */
    public Text txt_continue;      // 继续，文本
    public Image btn_turn;  // 转按钮
    public bool canTurn()
    {
        bool result = false;
        result = canTurnOfContinue() && getCanTurnCount(getTableID()) > 0;

        return result;
    }

    public bool canTurnOfContinue()
    {
        // The current tier's required count is compared with today's effective invitations.
        return getNeedShareCount() <= getCurDayShareCount();
    }

    /**
     * 获得消耗
     */
    public int getNeedShareCount()
    {
        return Singleton<GameShareRedData>.Instance.getConsumeCountOfTableID(getTableID());
    }

    /**
     * 获取剩余转盘次数
     */
    public int getCanTurnCount(int table_id)
    {
        return Singleton<GameShareRedData>.Instance.getCanTurnCountOfTableID(table_id);
    }

    public int getCurDayShareCount()
    {
        return Singleton<GameShareRedData>.Instance.curDayTurnShareRedEffCount;
    }

    public void refreshText()
    {
        int cur_turn_count = getCurDayShareCount();
        // Rich-text colour tags highlight the progress, e.g. "3/5", and the tier name.
        txt_continue.text = "邀请(<color=#51A422>" + cur_turn_count + "/" + getNeedShareCount() + "</color>)个有效用户激活<color=#1784BF>" + getRedTurnName() + "</color>转盘";
    }

    public string getRedTurnName()
    {
        switch (selectType)
        {
            case 0:
                return "普通分红";
            case 1:
                return "中级分红";
            case 2:
                return "高级分红";
            case 3:
                return "超级分红";
            default:
                // Reached only when selectType is outside 0–3.
                return "特殊" + rewardIndex + "分红";
        }
    }

    public void refreshBtnSta()
    {
        if (canTurn())
        {
            btn_turn.sprite = UtilOfPrefab.GetSprite("btn/btn_share_red_ad");
            // Enabling or disabling the Button component allows or blocks clicks. Only the sprite
            // shows the grey state.
            btn_turn.GetComponent<Button>().enabled = true;
        }
        else
        {
            btn_turn.sprite = UtilOfPrefab.GetSprite("btn/btn_share_red_ad_gray");
            btn_turn.GetComponent<Button>().enabled = false;
        }
    }

    public int getTableID()
    {
        return 101 + selectType;
    }

    public void showRewardAni(TurnDictItem tdi)
    {
        // The highlight starts at cell 0 and an integer is tweened up to circleNum×8+rewardIndex.
        // For example, 4 laps and reward cell 5 gives 37. Each step lights x%8 under an InOutQuart
        // ease over aniTime. The final callback snaps to rewardIndex and applies the reward.
        showLight(0);
        int step1 = this.rewardIndex;
        int reward_select = this.circleNum * 8 + step1;
        Sequence seq = DOTween.Sequence();
        seq.Append(DOTween.To(() => this.selectIndex, x =>
        {
            if (selectIndex != x)
            {
                showLight(x % 8);
            }
        }, reward_select, aniTime).SetEase(Ease.InOutQuart));

        seq.AppendCallback(() =>
        {
            showLight(rewardIndex);
            showRewardLogic(tdi);
        });
    }

    public void getInvitationLog()
    {
        // The invitation log is requested only when its data reports that it needs fetching again.
        if (Singleton<GameShareRedData>.Instance.invitationLogSystem.isNeedReGet())
        {
            SendProtocolLogic.SendProtocol_GetInvitationLog();
        }
    }

    public UI_ColumnNewAni ui_reward;

}
