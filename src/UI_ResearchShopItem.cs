/*
 * Drives one row of the research shop, identified by its GameObject name parsed as an integer that
 * also serves as its BuffType. Awake looks up child widgets by path and wires the buy and video
 * buttons. initInfo then chooses which of three buttons (locked, buy or watch ad) to show, based
 * on the current and next research level. A successful purchase can play a short rising, fading
 * text pop, and the ad button requests a rewarded ad tagged with this row's index.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_ResearchShopItem : MonoBehaviour
{
    public Text title_text;
    public Text num_old_text;
    public Text num_new_text;
    public Text recommend_text;
    public Text need_diamond_text;
    public Text pop_text;
    Vector3 defalut_pop_text_pos;
    public GameObject img_arrow;
    public GameObject btn_gray;
    public GameObject btn_up;
    public GameObject btn_ad;

    public Text txt_btn_gray;

    public int index;

    public void Awake()
    {
        title_text = transform.Find("title_text").GetComponent<Text>();
        num_old_text = transform.Find("old_text").GetComponent<Text>();
        num_new_text = transform.Find("new_text").GetComponent<Text>();
        recommend_text = transform.Find("recommend_text").GetComponent<Text>();
        need_diamond_text = transform.Find("btn_buy/num").GetComponent<Text>();
        transform.Find("btn_buy").GetComponent<Button>().onClick.AddListener(btn_buyLogic);
        pop_text = transform.Find("pop_text").GetComponent<Text>();
        defalut_pop_text_pos = pop_text.transform.localPosition;
        // The object name must be a plain integer such as "3", because int.Parse throws otherwise;
        // only rows 0 to 2 keep their recommend label.
        index = int.Parse(gameObject.name);
        if (index > 2)
        {
            recommend_text.gameObject.SetActive(false);
        }
        btn_gray = transform.Find("btn_lock").gameObject;
        txt_btn_gray = btn_gray.transform.Find("word").GetComponent<Text>();

        btn_up = transform.Find("btn_buy").gameObject;
        btn_ad = transform.Find("btn_look_video").gameObject;
        btn_ad.GetComponent<Button>().onClick.AddListener(btn_adLogic);
    }
    public void initInfo(int infoType = -1)
    {
        BuffType buffType = (BuffType)index;
        bool isShow = BattleResearchDictSystem.Instance().getCanShow(buffType, infoType);
        gameObject.SetActive(isShow);
        int buff_lv = Singleton<BattleResearchVarData>.Instance.getLv(buffType);
        int tempNextLv = buff_lv + 1;
        BattleResearchDictItem nextItem = Singleton<BattleResearchVarData>.Instance.getNextDictItem((BuffType)index);
        title_text.text = UI_ResearchShop.researNameStrList[index] + " Lv." + buff_lv;
        // A null next item means the research is at its top level: only the current value is
        // shown, the new column reads MAX, and just the locked button remains, labelled as fully
        // levelled.
        if (nextItem == null)
        {
            num_new_text.text = "MAX";
            need_diamond_text.text = "";
            num_old_text.text = BattleResearchDictSystem.Instance().getItemOfIndex(buff_lv).getValueOfShow(index) + "%";
            
            btn_gray.SetActive(true);
            btn_up.SetActive(false);
            btn_ad.SetActive(false);
            txt_btn_gray.text = "已满级";
        }
        else
        {
            num_new_text.text =  nextItem.getValueOfShow(index) + "%";
            // The cost comes from the dictionary entry for the next level; for example, at level 4
            // the price is read from entry 5.
            need_diamond_text.text = BattleResearchDictSystem.Instance().getItemOfIndex(tempNextLv).diamondValue.ToString();
            
            num_old_text.text =  BattleResearchDictSystem.Instance().getItemOfIndex(buff_lv).getValueOfShow(index) +"%";
            if (nextItem.canUp())
            {
                // Only buffs whose show type is 0 can require an ad for their next level; every
                // other type goes straight to the buy button.
                if (BattleResearchDictSystem.Instance().getShowTypeOfBuff(buffType) == 0)
                {
                    if (BattleResearchDictSystem.Instance().getItemOfIndex(tempNextLv).isCoinBuffTypeNeedAD())
                    {
                        btn_gray.SetActive(false);
                        btn_up.SetActive(false);
                        btn_ad.SetActive(true);
                    }
                    else
                    {
                        btn_gray.SetActive(false);
                        btn_up.SetActive(true);
                        btn_ad.SetActive(false);
                    }
                }
                else
                {
                    btn_gray.SetActive(false);
                    btn_up.SetActive(true);
                    btn_ad.SetActive(false);
                }
            }
            else
            {
                
                StageItem stageItem = StageManager.Instance().getDefaultStageSystem().getItemOfKey(nextItem.openStage);
                btn_gray.SetActive(true);
                btn_up.SetActive(false);
                btn_ad.SetActive(false);
                // The locked label names the stage id and the last sub-stage id of the next item's
                // openStage.
                txt_btn_gray.text = "通关" + stageItem.stage_id + "-" + stageItem.getLastItem().stage_sub_id + "后解锁";
            }
        }

        
        if (index <= 2)
        {
            int length = buff_lv.ToString().Length;
            // Shifts the recommend label right by 12 units per extra digit of the level: level 7
            // puts it at x 43, and level 12 at x 55.
            recommend_text.transform.GetComponent<RectTransform>().localPosition = new Vector3(43 + 12 * (length - 1), 14,0);
        }
    }
    Sequence sequence;
    public void btn_buyLogic()
    {
        bool isSucess = Singleton<GameLogic>.Instance.upResearch((BuffType)index);
        if (isSucess)
        {
            // A new pop starts only when no earlier sequence is still playing, so rapid purchases
            // do not restart the animation.
            if (sequence == null || !sequence.IsPlaying())
            {
                playPopTextAni();
            }
        }
    }
    public void playPopTextAni()
    {
        // Position and opaque red color are reset first, because the previous run left the text
        // moved up and faded out.
        pop_text.transform.localPosition = defalut_pop_text_pos;
        pop_text.color = new Color(1, 0, 0, 1);

        sequence = DOTween.Sequence();
        sequence.Append(pop_text.transform.DOLocalMoveY(50, 0.5f));
        // Join runs the fade alongside the 50-unit rise, both over half a second.
        sequence.Join(pop_text.DOFade(0, 0.5f).SetEase(Ease.InQuad));
    }
    public void btn_adLogic()
    {
        if (AD_CSJ.Instance().isPrepareRewardAD(UIManager.Instance.uiResearchShop.adEventSta))
        {
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_RESEARCH_COIN, index));
        }
    }
}
