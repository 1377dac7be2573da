/*
 * Scrolls the battle map in two parallax layers. Each layer is a row of RawImages placed side by
 * side at multiples of the texture width. Tweening a layer left by (Count - 1) widths brings its
 * last image to the origin, and then positions snap back so the scroll can repeat. A sub-stage
 * advance moves the back layer by only a fraction of that distance, stepped by back_move_Index. A
 * full stage advance moves both layers fully and then reloads textures for the new stage. Events
 * 40200 to 40203 drive setup, the two kinds of move and a random texture swap.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ui源 : 右边的地图
/// </summary>
public class UI_Map : ABS_UI, GzEventInterface
{

    public GameObject mainNode;
    public GameObject frontNode;
    public GameObject backNode;

    public bool initStage;
    public bool triggerStage;

    public bool triggerSubStage;

    public float MAP_MOVE_TIME = 3;

    public List<RawImage> imgFrontMap = new List<RawImage>();
    public List<RawImage> imgBackMap = new List<RawImage>();

    GzEventSystem eventSystem = new GzEventSystem();
    public int imgFrontW;
    public int imgBackW;

    public int stage = 1;
    public int subStage = 2;
    public override void init()
    {

        eventSystem.addEvent(40200, this);
        eventSystem.addEvent(40201, this);
        eventSystem.addEvent(40202, this);
        eventSystem.addEvent(40203, this);

        // The anchor two levels up supplies world_scale after check(); dividing the y scale by it
        // cancels that factor vertically for this map.
        UGUI_Anchor ut = this.transform.parent.parent.GetComponent<UGUI_Anchor>();
        ut.check();
        float sc = ut.world_scale;
        this.transform.localScale = new Vector3(1, 1 / sc, 1);
    }

    public int BACK_MOVE_MAX_INDEX = 2;
    public int front_map_id;
    public int back_move_Index = 0;

    private void Update()
    {
        // initStage loads text data and test stage data, writes the stage ids from the fields and
        // fires the init event.
        if (initStage)
        {
            initStage = false;
            SingletonMono<ReadText>.Instance.initAll();
            TestBattleAni.initStageData();
            StageTempSystem.Instance().getCurStageMode().curStageID = stage;
            StageTempSystem.Instance().getCurStageMode().curStageSubID = subStage;
            GzEventManager.Instance().triggerEvent(40200);
        }
        // triggerStage writes the same ids and fires the full stage advance; triggerSubStage fires
        // a sub-stage advance without touching the ids.
        if (triggerStage)
        {
            triggerStage = false;
            StageTempSystem.Instance().getCurStageMode().curStageID = stage;
            StageTempSystem.Instance().getCurStageMode().curStageSubID = subStage;
            GzEventManager.Instance().triggerEvent(40202);
        }
        if (triggerSubStage)
        {
            triggerSubStage = false;
            GzEventManager.Instance().triggerEvent(40201);
        }
    }
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 40200:
                initMap();
                break;
            case 40201:
                nextStageSubLogic();
                break;
            case 40202:
                nextStageLogic();
                break;
            case 40203:
                changeMapImage();
                break;
        }
    }

    public Texture2D getBackImg()
    {
        // Texture paths come from names on the current sub-stage item, so the current stage mode
        // must already point at a valid sub-stage.
        StageSubItem ssi = StageTempSystem.Instance().getCurStageMode().getCurStageSubItem();
        return Resources.Load<Texture2D>("map/back/" + ssi.getBackMapName());
    }
    public Texture2D getFrontImg()
    {
        StageSubItem ssi = StageTempSystem.Instance().getCurStageMode().getCurStageSubItem();
        return Resources.Load<Texture2D>("map/front/" + ssi.getFrontMapName());

    }
    public void initMap()
    {
        Texture2D imgBackSp = getBackImg();
        Texture2D imgFrontSp = getFrontImg();
        // The widths are cached because resetPosition and every move target use them as the
        // spacing unit.
        imgFrontW = imgFrontSp.width;
        imgBackW = imgBackSp.width;
        for (int i = 0; i < imgFrontMap.Count; i++)
        {
            imgFrontMap[i].texture = imgFrontSp;
            imgFrontMap[i].GetComponent<RectTransform>().sizeDelta = new Vector2(imgFrontW, imgFrontSp.height);
        }
        for (int i = 0; i < imgBackMap.Count; i++)
        {
            imgBackMap[i].texture = imgBackSp;
            imgBackMap[i].GetComponent<RectTransform>().sizeDelta = new Vector2(imgBackW, imgBackSp.height);
        }
        // Layout first, then the optional texture swap, then the UI is opened.
        resetPosition();
        changeMapImage();
        openUI();
    }

    /// <summary>
    /// Half the time the textures from initMap are kept. Otherwise id 0 or 1 is picked and the
    /// matching front and back textures are loaded into every image. In both cases the back-layer
    /// step restarts at 0.
    /// </summary>
    public void changeMapImage()
    {
        //二选一个
        if (GzUnityTools.r.Next() % 2 == 0)
        {
            front_map_id = GzUnityTools.r.Next() % 2;
            Texture2D imgBackSp = getBackImg();
            Texture2D imgFrontSp = getFrontImg();

            for (int i = 0; i < imgFrontMap.Count; i++)
            {
                imgFrontMap[i].texture = UtilOfPrefab.GetT2d("map/front/battle_bg" + front_map_id);
            }
            for (int i = 0; i < imgBackMap.Count; i++)
            {
                imgBackMap[i].texture = UtilOfPrefab.GetT2d("map/back/" + front_map_id);
            }
        }

        back_move_Index = 0;
    }
    public void resetPosition()
    {
        frontNode.transform.localPosition = Vector3.zero;
        backNode.transform.localPosition = Vector3.zero;

        for (int i = 0; i < imgFrontMap.Count; i++)
        {
            // With width 800 and three images, the images sit at x = 0, 800 and 1600.
            imgFrontMap[i].rectTransform.localPosition = new Vector3(imgFrontW * i, 0, 0);
        }
        for (int i = 0; i < imgBackMap.Count; i++)
        {
            imgBackMap[i].rectTransform.localPosition = new Vector3(imgBackW * i, 0, 0);
        }
    }

    public void nextStageSubLogic()
    {
        // The front layer covers the full strip; moveOverOfSubStage snaps it back when the tween
        // ends.
        GzDoTween.tweenLocalMove(frontNode, new Vector3(-imgFrontW * (imgFrontMap.Count - 1), 0, 0),  ViewBattleAniManager.getTimeOfLogicOfStage(MAP_MOVE_TIME), moveOverOfSubStage, Ease.Linear);
        Vector3 pos = new Vector3(-imgBackW * (imgFrontMap.Count-1), 0, 0);

        // The target grows with the step and uses integer division. With imgBackW 1000,
        // BACK_MOVE_MAX_INDEX 2 and two front images, step 0 gives -500 and step 1 gives -1000.
        pos = new Vector3(-imgBackW / BACK_MOVE_MAX_INDEX * (back_move_Index+1) * (imgFrontMap.Count-1), 0, 0);
        // moveOverOfSubStageBack advances the step once this tween ends.
        GzDoTween.tweenLocalMove(backNode,pos, ViewBattleAniManager.getTimeOfLogicOfStage(MAP_MOVE_TIME), moveOverOfSubStageBack, Ease.Linear);
    }
    public void nextStageLogic()
    {
        GzDoTween.tweenLocalMove(frontNode, new Vector3(-imgFrontW * (imgFrontMap.Count - 1), 0, 0), ViewBattleAniManager.getTimeOfLogicOfStage(MAP_MOVE_TIME), moveOverOfStage, Ease.Linear);
        // This tween has no callback; moveOverOfStage, attached to the front tween, handles the
        // reset for both layers.
        GzDoTween.tweenLocalMove(backNode, new Vector3(-imgBackW * (imgFrontMap.Count - 1), 0, 0), ViewBattleAniManager.getTimeOfLogicOfStage(MAP_MOVE_TIME), null, Ease.Linear);


    }
    public void moveOverOfSubStageBack()
    {
        back_move_Index++;
        
        // After BACK_MOVE_MAX_INDEX sub-stage moves, the step wraps to 0 and the back layer and
        // its images return to their start positions.
        if (back_move_Index >= BACK_MOVE_MAX_INDEX)
        {
            back_move_Index = 0;

            backNode.transform.localPosition = Vector3.zero;

            for (int i = 0; i < imgBackMap.Count; i++)
            {
                imgBackMap[i].rectTransform.localPosition = new Vector3(imgBackW * i, 0, 0);
            }
        }

    }

    public void moveOverOfSubStage()
    {
        // resetPosition returns both nodes and every image to their start positions.
        resetPosition();
    }
    public void moveOverOfStage()
    {
        // initMap loads the textures for the now-current sub-stage, which also reruns the random
        // swap and resets back_move_Index.
        initMap();
        resetPosition();
    }
    public override void onDestroyLogic()
    {
        Debug.LogError("销毁事件");
        eventSystem.onDestroy();
    }
}
