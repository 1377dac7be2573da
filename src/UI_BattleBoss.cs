/*
 * Shows the boss-challenge button with its icon animation, plus an ad-buff image, in response to
 * game events. It also turns a watched reward ad into entry to the boss battle. init registers
 * four event keys, and gzEventListener routes each key to a show or hide step. A click checks ad
 * readiness and shows an AD_T_BOSS reward ad. adReward then waits one second in a coroutine before
 * asking ViewBattleManager to prepare the boss battle and change state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_BattleBoss : ABS_UI, ABS_AD_UI, GzEventInterface
{
    private GzEventSystem eventSystem = new GzEventSystem();
    public Image btn;

    public Image img_Buff;

    public Ani_BattleBoss_Icon aniBattleBoss;

    /// <summary>
    /// Hides the button and the buff image and stops the icon animation. This override does not
    /// call the base closeUI.
    /// </summary>
    public override void closeUI()
    {
        btn.gameObject.SetActive(false);
        img_Buff.gameObject.SetActive(false);
        aniBattleBoss.stopAllAni();
    }

    public override void init()
    {
        btn.gameObject.SetActive(false);
        // Registrations stay in eventSystem until onDestroyLogic calls its onDestroy.
        eventSystem.addEvent(40101, this);
        eventSystem.addEvent(40107, this);
        eventSystem.addEvent(40400, this);
        eventSystem.addEvent(40401, this);
        
    }

    

    public void btn_BattleBoss()
    {
        Debug.LogError("挑战BOSS");
        // The ad is shown only when isPrepareRewardAD returns true; otherwise the click does
        // nothing more here.
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, false))
        {
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_BOSS, 0), false, false);
        }
    }

    

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 40101:
                showLogic();
                break;
            case 40107:
                hideMeetBossLogic();
                break;
            case 40400:
                showADBuffLogic();
                break;
            case 40401:
                hideADBuffLogic();
                break;
        }
    }

    public void hideMeetBossLogic()
    {
        btn.gameObject.SetActive(false);
    }

    public void showLogic()
    {
        gameObject.SetActive(true);
        btn.gameObject.SetActive(true);
        aniBattleBoss.playAllAni();
    }
    public void showADBuffLogic()
    {
        // The animation and button are hidden while the buff shows. hideADBuffLogic hides only the
        // buff and does not bring them back.
        aniBattleBoss.stopAllAni();
        btn.gameObject.SetActive(false);
        img_Buff.gameObject.SetActive(true);
    }
    public void hideADBuffLogic()
    {

        img_Buff.gameObject.SetActive(false);
    }

    public override void onDestroyLogic()
    {
        base.onDestroyLogic();
        eventSystem.onDestroy();
    }

    #region 广告代码
    public void adReward(AD_Param param)
    {
        switch (param.ad_show_type)
        {
            case AD_ShowType.AD_T_BOSS:
                // Only AD_T_BOSS rewards are handled; any other ad type is ignored.
                adBattleBoss();
                break;
        }
    }

    public void adOver()
    {
    }

    public void adBattleBoss()
    {
        SYRODOR_SDK.DebugLog("adBattleBoss");
        // Battle entry is delayed by 1 second. The coroutine stops if this object is disabled
        // before it fires.
        StartCoroutine(waitTime(1f));
    }

    IEnumerator waitTime(float time)
    {
        SYRODOR_SDK.DebugLog("waitTime ");
        yield return new WaitForSeconds(time);
        SYRODOR_SDK.DebugLog("waitTime over");
        battleBossLogic();
    }

    public void battleBossLogic()
    {
        SingletonMono<ViewBattleManager>.Instance.prepareInBattleBoss();
        SingletonMono<ViewBattleManager>.Instance.changeStaLogic();
    }

    #endregion

    public override bool tkOpenEvent()
    {
        return false;
    }
}
