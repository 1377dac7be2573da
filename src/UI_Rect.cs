/*
 * Detects screens taller than the 720x1280 reference aspect and sizes the top_lh and bottom_lh
 * bars to take up the extra height. init runs once, guarded by isInit. initData measures the
 * screen; checkLiuhai then either hides liuhai_node or computes liuhai_height and applies it
 * through reSizeLiuhaiLogic.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Rect : Singleton<UI_Rect>
{
    #region "Field"
    public int screen_height;
    public int screen_width;
    public float default_width_height_scaling; //默认宽高比
    public float cur_width_height_scaling;
    public float w_scale;
    public int transform_height;

    public bool isBigScreen;

    public GameObject top_lh;

    public GameObject bottom_lh;

    public GameObject liuhai_node;

    public int default_screen_width = 720;

    public int default_screen_height = 1280;

    public float liuhai_height = 80;

    public float liuhai_max_height = 100;

    public float liuhai_default_height = 40;

    public Vector3 bottom_v3;

    public bool isInit = false;
    #endregion "Field"
    #region "Method"
    //解析一
    // 当前Transform的高度 = 当前手机分辨率的高度 * （当前分辨率宽度 / 默认分辨率宽度）
    // 然后和默认分辨率的高度相减得到差值，差值就是表示Transform填补了多余的高度
    // 然后可以换个方式再调整回填补的高度，得到实际应用的Transform的高度。

    private void Start()
    {
        init();
    }

    private void Update()
    {
        // Mirrors the bottom bar's local position every frame.
        bottom_v3 = bottom_lh.transform.localPosition;
    }
    
    public void init()
    {
        if (isInit)
        {
            return;
        }
        // On screens that are not big, this 70 stays in liuhai_height, because checkLiuhai returns
        // before recomputing or resizing.
        liuhai_height = 70;
        initData();
        checkLiuhai();
        isInit = true;
    }

    public void initData()
    {
        screen_height = Screen.height;
        screen_width = Screen.width;
        default_width_height_scaling = (default_screen_height ) * 1.0f / (default_screen_width);
        cur_width_height_scaling = (screen_height) * 1.0f / (screen_width);
        // A screen counts as big only when its height/width ratio exceeds the reference 1.78 by at
        // least 0.1. For example, 1080x2340 (about 2.17) is big and 1080x1920 (1.78) is not.
        if (cur_width_height_scaling - 0.1f < default_width_height_scaling)
        {
            this.isBigScreen = false;
        } else
        {
            this.isBigScreen = true;
        }

        // transform_height is the screen height in reference-width units. For example, 1080x2340
        // gives w_scale 1.5 and a transform_height of 1560.
        w_scale = screen_width * 1.0f / default_screen_width;
        transform_height = (int)(screen_height / w_scale);
    }


    private void checkLiuhai()
    {
        if (isBigScreen)
        {
            liuhai_node.SetActive(true);
        } else
        {
            liuhai_node.SetActive(false); 
            return;
        }
        // Half of the surplus height goes to each bar, capped at liuhai_max_height. For example,
        // 1560 gives a surplus of 280, which is over 200, so the height is 100. 1080x2160 gives
        // 1440 and a surplus of 160, so the height is 160/2-1 = 79 by integer division.
        int subHeight = transform_height - default_screen_height;
        if (subHeight > (liuhai_max_height * 2))
        {
            liuhai_height = liuhai_max_height;
        } else
        {
            liuhai_height = (subHeight / 2) - 1;
        }
        reSizeLiuhaiLogic();
    }

    public void reSizeLiuhaiLogic()
    {
        Vector2 v = top_lh.GetComponent<RectTransform>().sizeDelta;
        v.y = liuhai_height;
        top_lh.GetComponent<RectTransform>().sizeDelta = v;

        v = bottom_lh.GetComponent<RectTransform>().sizeDelta;
        v.y = liuhai_height;
        RectTransform rt = bottom_lh.GetComponent<RectTransform>();
        rt.sizeDelta = v;
        // The bottom bar is lifted by its own height through anchoredPosition.
        rt.anchoredPosition = new Vector2(0, liuhai_height);
    }

    public void show()
    {
        gameObject.SetActive(true);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
    #endregion "Method"
}
