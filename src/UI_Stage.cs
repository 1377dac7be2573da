/*
 * Shows the stage label as "stage-substage" and a row of progress markers, one UI_StageItem per
 * sub-stage, on event 40102 or 45000. Markers are cloned from progress_line_obj or destroyed until
 * the list length matches the sub-stage count. Each marker is placed 40 units apart, shown with or
 * without a red packet, and linked to the next one. A highlight is parented to the current
 * sub-stage's marker, and the row is centred. Event 45000 also resizes endImg.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 关卡界面
/// </summary>
public class UI_Stage : ABS_UI, GzEventInterface
{


    private GzEventSystem eventSystem = new GzEventSystem();
    public Text txt_stage_value;

    public int stage_id;
    public int stage_sub_id;

    public bool triggerEvent;

    public List<UI_StageItem> subStageItemList = new List<UI_StageItem>();
    public List<UI_StageItem> hideStageItemList = new List<UI_StageItem>();

    public GameObject progress_root_obj;
    public GameObject progress_line_obj;
    public UI_StageItem progress_end_obj;
    public GameObject progress_light_obj;

    public GameObject progress_prefab_root_obj;

    public Image endImg;

    private Sequence redPackageSequence;
    private void Update()
    {
        if (triggerEvent)
        {
            triggerEvent = false;
            StageTempSystem.Instance().getCurStageMode().curStageID = stage_id;
            StageTempSystem.Instance().getCurStageMode().curStageSubID = stage_sub_id;
            GzEventManager.Instance().triggerEvent(40102);
        }
    }

    public override void init()
    {

        eventSystem.addEvent(40102, this);
        eventSystem.addEvent(45000, this);
        // The endImg sprite is replaced only when IOS_Examine does not report examination mode.
        if (!IOS_Examine.IsIOSExamine())
        {
            endImg.sprite = UtilOfPrefab.GetSprite("public/red_bag_small");
        }

    }
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 40102:
                refreshStage();
                break;
            case 45000:
                refreshOfChangeStageMode();
                break;
        }
    }


    public float rotate_angle = 25;
    public int rotate_num = 3;
    public float rotate_time = 0.15f;
    public float rotate_stop_time = 1f;
    public void refreshStage()
    {


        string value = "";

        StageTempData sd = StageTempSystem.Instance().getCurStageMode();
        value = sd.curStageID + "-" + sd.curStageSubID;

        txt_stage_value.text = ("" + value);

        refreshLineLogic();
    }


    public void refreshLineLogic()
    {
        StageTempData sd = StageTempSystem.Instance().getCurStageMode();
        int substage_nums = sd.getMaxStageSubCount();
        int oldnums = subStageItemList.Count;


        // The highlight is moved out of the markers first, because destroying a marker below would
        // destroy it as a child.
        progress_light_obj.transform.parent = progress_prefab_root_obj.transform;


        GameObject newObj;
        UI_StageItem usi;

        // Grow: clone until the list holds substage_nums items; each clone is named by its 1-based
        // position.
        for (int i = oldnums; i < substage_nums; i++)
        {
            newObj = GameObject.Instantiate(progress_line_obj);
            usi = newObj.GetComponent<UI_StageItem>();


            subStageItemList.Add(usi);
            newObj.transform.parent = progress_root_obj.transform;
            newObj.transform.localScale = Vector3.one;
            newObj.name = subStageItemList.Count + "";
        }

        // Shrink: each pass removes the element at index substage_nums, so going from 5 items to 3
        // removes index 3 twice.
        for (int i = substage_nums; i < oldnums; i++)
        {
            usi = subStageItemList[substage_nums];
            subStageItemList.RemoveAt(substage_nums);
            GameObject.Destroy(usi.gameObject);
        }

        StageSubItem ssi;
        for (int i = 0; i < substage_nums; i++)
        {
            usi = subStageItemList[i];
            usi.transform.localPosition = new Vector3(40 * i, 0, 0);
            // getItemOfIndex(i) supplies sub-stage data in the same order as the markers.
            ssi = sd.getCurStageItem().getItemOfIndex(i);
            if (ssi.hasRed())
            {
                // Boss sub-stages with a red packet always show it. Other sub-stages hide it once
                // maxStageSubID is past their stage_sub_id.
                if (ssi.isBoss)
                {
                    usi.showRed();
                }
                else
                {
                    //如果不是boss,需要判断一下有没有通关
                    if (sd.maxStageSubID > ssi.stage_sub_id)
                    {
                        //如果历史记录的关卡比这点要大,隐藏红包
                        usi.hideRed();
                    }
                    else
                    {
                        usi.showRed();
                    }
                }
            }
            else
            {
                usi.hideRed();
            }
            // Every marker but the last draws a line to the next.
            if (i != substage_nums - 1)
            {
                usi.showLine(true);
            }
            else
            {
                usi.showLine(false);
            }
        }

        //判断有没有过关
        bool showLight = true;

        // On the last sub-stage the highlight is hidden whenever isShowRedBagType is true.
        if (sd.curStageSubID == substage_nums)
        {
            //如果是AD,不应该显示通关
            showLight = !isShowRedBagType();
        }

        progress_end_obj = subStageItemList[subStageItemList.Count - 1];

        if (showLight)
        {
            progress_light_obj.SetActive(true);
            // curStageSubID is used as a 1-based index here, so it must lie in 1..substage_nums.
            progress_light_obj.transform.parent = subStageItemList[sd.curStageSubID - 1].transform;
            progress_light_obj.transform.localPosition = new Vector3(-17, 0, 0);
            progress_light_obj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            progress_light_obj.transform.DOScale(1, 0.3f);
        }
        else
        {

            progress_light_obj.SetActive(false);

        }

        // Centres the row, which spans (n - 1) * 40 + 30 units. With 5 sub-stages that is 190, so
        // the root goes to x = -95.
        progress_root_obj.GetComponent<RectTransform>().localPosition = new Vector3(-((substage_nums - 1) * 40 + 30) / 2, 0, 0);

    }

    /// <summary>
    /// True only in the default stage mode and outside iOS examination mode.
    /// </summary>
    public bool isShowRedBagType()
    {
        return (StageTempSystem.Instance().isDefaultStage()) && !IOS_Examine.IsIOSExamine();
    }

    public void refreshOfChangeStageMode()
    {
        refreshStage();
        GzUguiTools.ReSizeImg(endImg);
    }

    public override bool isNeedInitHide() { return false; }
    public override void onDestroyLogic()
    {
        base.onDestroyLogic();
        eventSystem.onDestroy();
    }
    public override bool tkOpenEvent() { return false;
    }
}
