/*
 * One daily task row. init finds its child widgets by path and wires the function button's click
 * to btn_click. refresh stores the task item, fills in the icon, reward, title, activity and
 * progress, then picks the button state in priority order: claimed, then complete, then a go
 * button only for task types that want one. btn_click reads the stored item's task_sta to either
 * go to a related screen or claim the reward, so refresh must run before any click.
 */
using UnityEngine;
using UnityEngine.UI;

using LitJson;
public class UI_TaskItem : MonoBehaviour
{
    /// <summary>
    /// 图标
    /// </summary>
    public Image img_icon;           

    /// <summary>
    /// 奖励数值
    /// </summary>
    public Text txt_reward_value;

    /// <summary>
    /// 标题
    /// </summary>
    public Text txt_task_title;

    /// <summary>
    /// 活跃文字
    /// </summary>
    public Text txt_active_value;

    /// <summary>
    /// 功能按钮
    /// </summary>
    public Image img_btn;

    /// <summary>
    /// 进度条
    /// </summary>
    public Image img_pregress;

    /// <summary>
    /// 进度数值
    /// </summary>
    public Text txt_pregress_value;

    public GameObject txt_getOver;

    public GameTaskVarItem tvi;

    public void init()
    {
        img_icon = transform.Find("icon").GetComponent<Image>();
        // The path is taken from the icon, not from the row, so the label sits at icon/icon/num
        // under the row.
        txt_reward_value = img_icon.transform.Find("icon/num").GetComponent<Text>();
        txt_task_title = transform.Find("title_text").GetComponent<Text>();
        txt_active_value = transform.Find("active_text").GetComponent<Text>();
        img_btn = transform.Find("fun_btn").GetComponent<Image>();
        img_pregress = transform.Find("slider_back/slider_front").GetComponent<Image>();
        txt_pregress_value = transform.Find("slider_back/num").GetComponent<Text>();
        txt_getOver = transform.Find("txt_getOver").gameObject;

        // Each call to init adds another listener, so one click runs btn_click once per init call.
        img_btn.GetComponent<Button>().onClick.AddListener(btn_click);

    }

    public void refresh(GameTaskVarItem _tvi)
    {
        tvi = _tvi;
        GameTaskDictItem v_dictItem = tvi.getDictItem();

        // Coin rewards get the gold icon, and every other currency type gets the diamond icon.
        if (v_dictItem.getRewardItem().currencyType == CurrencyType.Coin)
        {
            img_icon.sprite = UtilOfPrefab.GetSprite("other/task_gold_reward_icon", false);
        }
        else
        {
            img_icon.sprite = UtilOfPrefab.GetSprite("other/task_diamond_reward_icon", false);
        }

        txt_reward_value.text = v_dictItem.taskRewardShowTxt;
        txt_task_title.text = v_dictItem.task_name;

        txt_active_value.text = "活跃度" + v_dictItem.active_reward;

        txt_pregress_value.text = tvi.task_cur_progress + "/" + v_dictItem.progressMaxValue;
        // Uses float division so the fill is a fraction: progress 3 of 5 gives 0.6.
        img_pregress.fillAmount = (float)tvi.task_cur_progress / (float)v_dictItem.progressMaxValue;

        // Claimed is checked before complete, so a claimed task never shows the claim button even
        // if it also counts as complete.
        if(tvi.isGetOver())//已经领取
        {
            txt_getOver.gameObject.SetActive(true);
            img_btn.gameObject.SetActive(false);
            return;
        }

        if(tvi.isComplete())//已完成
        {
            img_btn.gameObject.SetActive(true);
            img_btn.sprite = UtilOfPrefab.GetSprite("btn/get_rerward_btn", false);
            txt_getOver.SetActive(false);
            return;
        }

        // An incomplete task shows the go button only when its dictionary entry asks for one;
        // otherwise the row has no button.
        if(v_dictItem.needShowGoBtn())
        {
            img_btn.gameObject.SetActive(true);
            img_btn.sprite = UtilOfPrefab.GetSprite("btn/go_to_btn", false);
        }
        else
        {
            img_btn.gameObject.SetActive(false);
        }

        txt_getOver.SetActive(false);

    }

    //功能按钮点击
    public void btn_click()
    {

        // Any state other than 0 or 1, such as the 2 that UI_Task sets after a claim, does
        // nothing.
        switch (tvi.task_sta)
        {
            //未完成
            case 0:
                {
                    goUI(tvi.getDictItem().task_sub_type);
                    break;
                }
            //已完成
            case 1:
                {
                    btn_getRewardLogic();
                    break;
                }

        }
    }

    //功能
    private void goUI(TaskSubType subType)
    {
        switch (subType)
        {
            case TaskSubType.TST_TURNTABLE:// 转盘 TST
                {
                    UIManager.Instance.openUI(UIManager.Instance.uiTurntable, true, true);
                    break;
                }
            case TaskSubType.TST_QUICK:// 快捷赚钱 QUICK
                {
                    UIManager.Instance.openUI(UIManager.Instance.uiQuick, true, true);
                    break;
                }
            case TaskSubType.TST_RESEARCH://研发中心 RESEARCH
                {
                    UIManager.Instance.openUI(UIManager.Instance.uiResearchShop, true, true);
                    break;
                }
            case TaskSubType.TST_KILL_ANIMAL://杀怪
                {
                    // Kill and combo tasks have no screen of their own, so the button just closes
                    // the current UI.
                    UIManager.Instance.closeUI(null, true, true);
                    break;
                }
            case TaskSubType.TST_COMBO_ANIMAL:
                {
                    UIManager.Instance.closeUI(null, true, true);
                    break;
                }
            // Ad, diamond spending, online and login tasks have no destination, so clicking does
            // nothing.
            case TaskSubType.TST_AD://看广告
                {
                    //不处理
                    break;
                }
            case TaskSubType.TST_CONSUME_DIAMONDS:
                {
                    //不处理
                    break;
                }
            case TaskSubType.TST_ONLINE:
                {
                    //不处理
                    break;
                }
            case TaskSubType.TST_LOGIN:
                {
                    //不处理
                    break;
                }      
        }
    }

    private void btn_getRewardLogic()
    {
        // The claim only calls setGetOverOfTask(true) on the item that the last refresh stored.
        tvi.setGetOverOfTask(true);
    }
}
