/*
 * Shows the withdrawal history ten rows per page. On open it requests the record list and draws
 * whatever is already cached; event 230000 recomputes the page count and redraws. Records come
 * from the red packet list when the cash panel's type is PT_DEFAULT, otherwise from the bonus
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_PickUpLog : ABS_UI, GzEventInterface
{

    public Image title_image;

    public int curPage = 0;
    private int maxPage;

    /// <summary>
    /// Also the number of row objects init looks up, so listNode needs children item0 to item9.
    /// </summary>
    public const int onePageCount = 10;

    public List<UI_PickUpLogItem> list = new List<UI_PickUpLogItem>();

    public GameObject btn_frontPage;
    public GameObject btn_endPage;

    public Text txt_curPage;
    
    public GameObject listNode;

    public GameObject no_txt;

    private GzEventSystem eventSystem = new GzEventSystem();

    public override void init()
    {
        list.Clear();
        for (int loop = 0; loop < onePageCount; loop++) 
        {
            UI_PickUpLogItem item = listNode.transform.Find("item"+loop).GetComponent<UI_PickUpLogItem>();
            item.init();
            list.Add(item);
        }

        // gzEventListener does not check the key, so any event on this system triggers a redraw.
        eventSystem.addEvent(230000, this);
    }

    public override void openUI()
    {
        base.openUI();

        // The request goes out first, but the page is drawn at once from the cached list; a later
        // 230000 event redraws it.
        SendProtocolLogic.SendProtocol_RecordList();

        curPage = 0;
        maxPage = getMaxPage();
        initInfo();
        refresh();
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        maxPage = getMaxPage();
        refresh();
    }

    public void initInfo() 
    {
        //default 标题改变
        if (UIManager.Instance.uiPickupCash.type == PickType.PT_DEFAULT)
        {
            title_image.sprite = UtilOfPrefab.GetSprite("other/title_ui_pick_up_log");
        }
        else
        {
            title_image.sprite = UtilOfPrefab.GetSprite("other/title_share_red_log");
        }

        title_image.SetNativeSize();
    }

    public void refresh() 
    {
        ProtocolData_RecordListItem data;
        List<ProtocolData_RecordListItem> recordListItem = new List<ProtocolData_RecordListItem>();

        if (UIManager.Instance.uiPickupCash.type == PickType.PT_DEFAULT)
        {
           
            recordListItem = Singleton<PickUpLogData>.Instance.pickUpLogData.redpacketRecordList;
        }
        else 
        {
            recordListItem = Singleton<PickUpLogData>.Instance.pickUpLogData.bonusRecordList;
        }
        

        int index;
        int count = recordListItem.Count;

        for (int loop = 0; loop < onePageCount; loop++) 
        {
            // Page p shows records 10p to 10p+9. With 13 records, page 1 fills rows 0 to 2 and
            // hides the rest.
            index = onePageCount * curPage + loop;

            data = null;
            if (index< count)
            {
                data = recordListItem[index];
            }
            list[loop].refresh(index,data);
        }

        // The back button shows after the first page and the next button before the last; with no
        // records neither shows.
        btn_frontPage.SetActive(curPage>0);
        btn_endPage.SetActive(curPage< maxPage-1);

        // The page label appears only when there is more than one page.
        if (maxPage > 1)
        {
            txt_curPage.text = (curPage+1).ToString() + "/" + maxPage.ToString();
        }
        else 
        {
            txt_curPage.text = "";
        }

        if (maxPage>0)
        {
            no_txt.SetActive(false);
        }
        else
        {
            no_txt.SetActive(true);
        }
    }

    public void btnFrontLogic() 
    {
        curPage--;

        if (curPage < 0)
        {
            curPage = 0;
        }

        refresh();
    }

    public void btnNextLogic()
    {
        curPage++;
        if (curPage >= maxPage)
        {
            curPage = maxPage - 1;
        }

        refresh();
    }

    public void btn_close()
    {
        closeUI();
    }

    //根据 红包类型 或者 提现金额 来直接获取 总共有几页
    public int getMaxPage() 
    {
        List<ProtocolData_RecordListItem> recordListItem = new List<ProtocolData_RecordListItem>();

        if (UIManager.Instance.uiPickupCash.type == PickType.PT_DEFAULT)
        {
            recordListItem = Singleton<PickUpLogData>.Instance.pickUpLogData.redpacketRecordList;
        }
        else
        {
            recordListItem = Singleton<PickUpLogData>.Instance.pickUpLogData.bonusRecordList;
        }

        int count = recordListItem.Count;

        int maxPage = 0;
        if (count > 0)
        {
            // Rounds up: 13 records give 2 pages, 10 give 1, and none give 0.
            maxPage = (count + UI_PickUpLog.onePageCount - 1) / UI_PickUpLog.onePageCount;
        }
        else
        {
            maxPage = 0;
        }

        return maxPage;
    }
}
