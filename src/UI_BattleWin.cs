/*
 * Shows the battle-win reward popup when event 40105 fires. It reads a RewardItem, picks a coin or
 * match-currency box sprite, and plays a DOTween sequence: the box bobs, then flies to a fixed
 * corner while shrinking. When the sequence ends, the panel hides and the currency is credited.
 * Red-packet rewards return before the panel is activated. startShow is a separate path that
 * credits the current sub-stage's currency at once for non-boss sub-stages. init must run before
 * the event so the resting position of aniNodeObj is captured.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UI_BattleWin : ABS_UI, GzEventInterface
{
    public Image img_battle_reward_box;
    public GzEventSystem eventSystem = new GzEventSystem();

    public float offsetY = 20;
    public int aniNum = 2;
    public float offsetTime = 1;

    public float moveToRewardTime = 0.5f;
    /// <summary>
    /// Local-space target the reward box flies to at the end of the animation.
    /// </summary>
    Vector3 endPos = new Vector3(-305, 132, 0);

    /// <summary>
    /// Resting local position of aniNodeObj, captured once in init and restored at the start of
    /// every animation.
    /// </summary>
    Vector3 defalutNodePos;
    public GameObject aniNodeObj;
    public override void init()
    {        
        defalutNodePos = aniNodeObj.transform.localPosition;
        eventSystem.addEvent(40105, this);
    }

    public void startShow()
    {
        StageTempData sd = StageTempSystem.Instance().getCurStageMode();
        bool isBoss = sd.isBossSubStage();
        StageItem si = sd.getCurStageItem();
        StageSubItem ssi = sd.getCurStageSubItem();

        // Boss sub-stages only log here and credit nothing.
        if (isBoss)
        {
            Debug.LogError("显示红包界面,得与不得,取决于是否看广告");
            return;
        }

        string value = ssi.getCurStageCurrencyValue();

        CurrencySystem.Instance().addCurStageCurrency(value, true, true, false);
        return;



    }
    
    public void hide()
    {
    }

    public void addReward()
    {

    }
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 40105:
                showReward(eventParam);
                break;
        }
    }
    public void showReward(GzEventParam eventParam)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("战斗: 获得奖励 ");
        
        // objParam must hold a RewardItem; the cast throws for any other type.
        RewardItem ri = (RewardItem)eventParam.objParam;
        if (ri.currencyType == CurrencyType.RedPacket)
        {
            sb.append("显示奖励红包界面");
            return;
        }

        gameObject.SetActive(true);
        if (ri.currencyType == CurrencyType.Coin)
        {
            sb.append("当前奖励是 金币");
            img_battle_reward_box.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_coin_box");


            sb.append("添加" + ri.checkRewardOfGameCurrency());
            showRewardEffectOfNew(ri);

            
        }
        else if (ri.currencyType == CurrencyType.Match)
        {
            sb.append("当前奖励是 比赛币");
            img_battle_reward_box.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_match_box");
            sb.append("添加" + ri.checkRewardOfGameCurrency());
            showRewardEffectOfNew(ri);
        }
        else
        {
            sb.append("不存在的情况");

        }
    }
    public void showRewardEffectOfNew(RewardItem ri)
    {
        // Position and scale are reset because the previous run ends at endPos with scale zero.
        aniNodeObj.transform.localPosition = defalutNodePos;
        aniNodeObj.transform.localScale = Vector3.one;
        gameObject.SetActive(true);

        Sequence sq = DOTween.Sequence();
        // Each bob has an up leg and a down leg, so offsetTime is split over 2 * aniNum legs; with
        // the defaults 1, 2 and 2 each leg takes 0.25 s, 1 s of bobbing in total.
        float time = offsetTime / aniNum / 2;
        for(int i = 0; i < aniNum; i++)
        {
            sq.Append(aniNodeObj.transform.DOLocalMoveY(defalutNodePos.y + offsetY, time));
            sq.Append(aniNodeObj.transform.DOLocalMoveY(defalutNodePos.y - offsetY, time));
        }

        sq.Append(aniNodeObj.transform.DOLocalMove(endPos,moveToRewardTime));
        // Join runs the shrink alongside the move, so both finish together after moveToRewardTime.
        sq.Join(aniNodeObj.transform.DOScale(Vector3.zero, moveToRewardTime).SetEase(Ease.InQuad));
        // The currency is added only when the whole sequence completes, so the amount changes
        // after the box has reached endPos and the panel is hidden.
        sq.AppendCallback(() => 
        {
            this.gameObject.SetActive(false);
            //红包数目都要发生改变
            CurrencySystem.Instance().addCurStageCurrency(ri.checkRewardOfGameCurrency(),true,true,true);
        }
        );
    }
    public override void onDestroyLogic()
    {
        base.onDestroyLogic();
        eventSystem.onDestroy();
    }

    public override bool tkOpenEvent() { return false;
    }
}
