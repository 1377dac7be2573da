/*
 * Loading overlay driven by event keys 8000 to 8003, which show it, set its text, hide it and set
 * a new progress cap. The displayed progress does not jump to the cap. Update raises it by 1 every
 * max_delay_time seconds until it reaches curProgress_Max and redraws the bar, giving a slow
 * climb. Inspector test flags let the cap be set or cleared at runtime.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_Loading : ABS_UI, GzEventInterface {
    public GameObject mainNode;

    /// <summary>
    /// 加载
    /// </summary>
    public Text txt_loadingcontent;

    public Image img_progress_bar;

    public Text txt_progress_value;

    /// <summary>
    /// 进度缓慢上升
    /// </summary>
    public int progress_value;

    /// <summary>
    /// 当前进度最大值
    /// </summary>
    public int curProgress_Max;

    public int test_progress_max_value;
    public bool test_set_max;
    public bool test_clear;

    /// <summary>
    /// 进度显示差值刷新 达到这个值刷新一下
    /// </summary>
    public int diff_progress_value_force_refresh = 10;

    /// <summary>
    /// 处理更新进度的间隔时间
    /// </summary>
    public float max_delay_time = 0.3f;

    /// <summary>
    /// 计时器
    /// </summary>
    public float delayTime;

    public GameObject effectGO;

    public long tempTime;

    public GzEventSystem eventSystem = new GzEventSystem();
    
    void Start() {

    }


    /// <summary>
    /// About every 0.3 s this moves the bar one step toward the cap.
    /// </summary>
    void Update() {
        delayTime += Time.deltaTime;
        if (delayTime >= max_delay_time) {
            delayTime = 0;
            updateLogic();
        }

        // The early return means a set-max and a clear raised in the same frame are handled one
        // frame apart.
        if (test_set_max) {
            test_set_max = false;
            setCurProgress_Max(test_progress_max_value);
            return;
        }

        if (test_clear) {
            test_clear = false;
            setCurProgress_Max(0, true);
        }
    }

    /// <summary>
    /// The overlay content starts hidden, and the bar is drawn once with the current value.
    /// </summary>
    public override void init() {
        mainNode.SetActive(false);
        eventSystem.addEvent(8000, this);
        eventSystem.addEvent(8002, this);
        eventSystem.addEvent(8001, this);
        eventSystem.addEvent(8003, this);
        refreshBar();
        
        //IOS入口不播放特效
        if (IOS_Examine.IsIOSExamine()) {
            effectGO.SetActive(false);  
        }
    }

    /// <summary>
    /// Key 8001 reads a string and key 8003 reads an int from eventParam, so both need a parameter.
    /// </summary>
    public void gzEventListener(int key, GzEventParam eventParam = null) {
        switch (key) {
            case 8000:
                showLoading(eventParam);
                break;
            case 8001:
                updateLoading(eventParam);
                break;
            case 8002:
                hideLoading(eventParam);
                break;
            case 8003:
                updateLoadingProgress(eventParam);
                break;
        }

    }

    public void showLoading(GzEventParam param) {
        gameObject.SetActive(true);
        txt_loadingcontent.text = "";
        mainNode.SetActive(true);
    }

    public void updateLoading(GzEventParam param) {
        txt_loadingcontent.text = param.getParamOfString();
        mainNode.SetActive(true);
    }

    /// <summary>
    /// Only mainNode is hidden. The GameObject stays active, so Update keeps ticking.
    /// </summary>
    public void hideLoading(GzEventParam param) {
        txt_loadingcontent.text = "";
        
        mainNode.SetActive(false);
    }

    public void updateLoadingProgress(GzEventParam param) {
        setCurProgress_Max(param.getParamOfInt());
    }

    public void btn_NextLoadingSta() {
        SingletonMono<MainProcess>.Instance.loadingLogic.nextSta();
    }


    public void ShowLoading() {
        
    }

    public void hideLoading() {
    }


    /// <summary>
    /// The climb is clamped at the cap. If the cap was lowered below the current value, this pulls
    /// the bar down to the new cap on the next tick.
    /// </summary>
    public void updateLogic() {
        progress_value++;
        if (progress_value >= curProgress_Max)
            progress_value = curProgress_Max;
        refreshBar();
    }

    /// <summary>
    /// 设置剩余加载进度
    /// </summary>
    /// <param name="value"></param>
    public void setCurProgress_Max(int value, bool forceSet = false) {
        // Any unfinished climb snaps to the old cap before the new cap applies. Example: progress
        // 20, old cap 30, new cap 60 jumps to 30 and then climbs to 60 in 30 ticks, about 9 s.
        // forceSet instead sets the value directly.
        if (progress_value < curProgress_Max) {
            progress_value = curProgress_Max;
        }

        curProgress_Max = value;
        if (forceSet) {
            progress_value = value;
        }
    }


    /// <summary>
    /// Treats progress_value as a percentage from 0 to 100 for both the label and the fill.
    /// </summary>
    public void refreshBar() {
        txt_progress_value.text = progress_value + "%";
        img_progress_bar.fillAmount = (float)progress_value / 100;
    }
}
