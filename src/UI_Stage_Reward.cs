/*
 * A popup shown after a stage that animates a rank change. show reads the default stage's rank
 * values, sets the start rank to the default rank plus the change, opens the UI and calls
 * beginAni. beginAni uses DOTween to move tempValue from 0 to changeValue over aniTime, and
 * rewrites the first label each step so it counts down to endValue. While runArrowEffect is set,
 * Update moves the arrow every frame; aniOver clears the flag and parks the arrow.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UI_Stage_Reward : ABS_UI
{
    public int firstValuie = 0;
    public int changeValue = 0;
    public int endValue = 0;
    /// <summary>
    /// Progress of the tween, from 0 up to changeValue.
    /// </summary>
    public int tempValue = 0;

    public Text txt_first;
    public Text txt_change;
    public Image arrow;

    public int stage_id = -1;
    public int stageSubID = -1;
    
    public Vector3 arrowSpeed = new Vector3(0f,-1f,0f);
    public bool runArrowEffect;

    public bool testStart;
    public float aniTime;

    public bool testStop;
    public Vector3 endP;

    void Start()
    {

    }

    void Update()
    {
        if(runArrowEffect)
        {
            arrowEffect();
        }

        if(testStart)
        {
            testStart = false;
            beginAni();
        }

        if(testStop)
        {
            testStop = false;
            testStopLogic();
        }
    }

    public override void init()
    {

    }

    public void beginAni()
    {
        runArrowEffect = true;
        setValue();
        Debug.Log("值从" + tempValue + "到" + changeValue + " 最终值");
        // The tween reads its start value from this getter, so without the reset a second run
        // would start where the last one ended.
        tempValue = 0;
        DOTween.To((delegate ()
        {
            return tempValue;
        }),
            (delegate (int x)
            {
                tempValue = x;
                // Example: with firstValuie 150 and changeValue 50, a tempValue of 20 shows
                // "130(", and the end shows "100(", which is endValue.
                txt_first.text = (firstValuie - tempValue).ToString() + "(";
            }),
            changeValue,aniTime).SetEase(Ease.Linear).onComplete = aniOver;
    }

    public void setChangeValue(int value)
    {
       
    }

    //测试箭头效果
    public void arrowEffect()
    {
        // Scaling by Time.deltaTime makes arrowSpeed a rate in units per second rather than per
        // frame.
        arrow.transform.localPosition += arrowSpeed * Time.deltaTime;

        // Once the arrow reaches y 35 it jumps back to y -40, which makes the movement loop.
        if(arrow.transform.localPosition.y >= 35)
        {
            Vector3 p = arrow.transform.localPosition;
            p.y = -40;
            arrow.transform.localPosition = p;
        }
    }

    //同步值
    public void setValue()
    {
        txt_first.text = firstValuie.ToString() + "(";
        // The closing parenthesis is wrapped in a rich-text color tag so that it renders white.
        txt_change.text = changeValue.ToString() +"<color=#ffffff>)</color>";
    }

    public void aniOver()
    {
        runArrowEffect = false;
        Vector3 p = arrow.GetComponent<RectTransform>().localPosition;
        // Parks the arrow at y -19 once the count is done.
        p.y = -19;
        arrow.GetComponent<RectTransform>().localPosition = p;
        Debug.LogError("停止动" + p.ToString());
    }

    public void testStopLogic()
    {
        Debug.LogError(arrow.GetComponent<RectTransform>().localPosition.ToString());
        arrow.GetComponent<RectTransform>().localPosition = endP;
    }

    public void show(int _stage_id,int _stageSubID)
    {
        stage_id = _stage_id;
        stageSubID = _stageSubID;

        StringBuffer p_buffer = new StringBuffer();

        changeValue = StageTempSystem.Instance().getDefaultStage().changeRankValue;
        endValue = StageTempSystem.Instance().getDefaultStage().defaultRankValue;
        // endValue is the default rank and the start is the default plus the change, so the
        // countdown by changeValue ends exactly on endValue.
        firstValuie = StageTempSystem.Instance().getDefaultStage().defaultRankValue + changeValue;

        p_buffer.append("通关关卡" + stage_id + " : " + stageSubID);
        p_buffer.append("初始为" + firstValuie + "名");
        p_buffer.append("随机上升" + changeValue + "名");
        p_buffer.append("最终为" + endValue + "名");


        // The UI opens before the animation starts, so the labels are visible while they count.
        UIManager.Instance.openUI(this, true, true);
        beginAni();
        Debug.Log(p_buffer.getMessage());
    }

    public void btn_close()
    {
        UIManager.Instance.closeUI(null, true, true);
        // Closing passes the same stage ids on to UI_OpenRed and then closes the banner ad.
        UI_OpenRed.ShowOpenRedUI(stage_id, stageSubID);
		AndroidGameManager.closeBannerAd ();
    }

    public override bool hideBottomUI()
    {
        return false;
    }

    public override bool hideFrontUI()
    {
        return false;
    }
}
