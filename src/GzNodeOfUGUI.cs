/*
 * A single UGUI debug panel: Awake registers the static instance, keeps the object active only
 * when SYRODOR_Drive.isTestLogic() is true, and colours the function label from
 * GzDebug.HasError(). Start looks up the child buttons, hands itself to the GzNodeOfUGUIInterface
 * component and asks it to init function names, which land in funTypeName through setFunName. A
 * nine-button paged list picks functionTypeIndex: buttons 1–6 select, 7 and 9 page, 8 closes. The
 * six action buttons then forward that index plus their slot to the interface's funLogic.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/**
 * 统一节点的代码
 * */
public class GzNodeOfUGUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; showGzNode uses it to reactivate the panel.
    /// </summary>
    public static GzNodeOfUGUI instance;
    public int loopTime = 10;
    public float alphaValue = 0.7f;
    public GzNodeOfUGUIInterface gzNodeInterface;
    public static int INSERT_PLAY_TYPE;
    public GameObject testButton;
    public Text lbl;
    public GameObject lblBg;
    public GameObject groupOb;
    public bool isLoopLogic;
    public float time;
    GameObject alphaObj;
    public GameObject fun1;
    public GameObject fun2;
    public GameObject fun3;
    public GameObject fun4;
    public GameObject fun5;
    public GameObject fun6;
    public int petID = 4000;

    public const int FTI_NULL = 0;

    /// <summary>
    /// Index into funTypeName of the selected function, shared by the page list and the action
    /// buttons.
    /// </summary>
    int functionTypeIndex;

    /// <summary>
    /// Must be filled before any page refresh, getMaxPage or refreshAllBtn call, since all of them
    /// read its Length.
    /// </summary>
    string[] funTypeName;
    public Text funTypeLbl;
    public List<GameObject> funPageList = new List<GameObject>();

    /// <summary>
    /// Selectable slots per page, matching list buttons fun1–fun6; fun7–fun9 are navigation.
    /// </summary>
    private int onePageCount = 6;
    public int curPageIndex;
    public bool showFun;
    public GameObject funPagePanel;

    public GameObject errorNode = null;
    public Text txt_ErrorMsg = null;

    void Awake()
    {
        instance = this;

        errorNode.SetActive(false);

        if (SYRODOR_Drive.isTestLogic())
        {
            gameObject.SetActive(true);
        }
        else
        {
            // An object deactivated in Awake does not run Start until it is activated, for example
            // by showGzNode.
            gameObject.SetActive(false);
        }

        ReturnData data = GzDebug.HasError();
        // On error the label turns red and the message is shown; otherwise the label is green.
        if (data.isFail())
        {
            funTypeLbl.color = Color.red;
            txt_ErrorMsg.text = data.getMessage();
        }
        else
        {
            funTypeLbl.color = Color.green;
        }
    }

    // Use this for initialization
    void Start()
    {
        testButton = transform.Find("testLogin").gameObject;
        testButton.GetComponent<Button>().onClick.AddListener(testButtonLogic);
        groupOb = transform.Find("testLogin/buttongroup").gameObject;
        fun1 = groupOb.transform.Find("fun1").gameObject;
        fun2 = groupOb.transform.Find("fun2").gameObject;
        fun3 = groupOb.transform.Find("fun3").gameObject;
        fun4 = groupOb.transform.Find("fun4").gameObject;
        fun5 = groupOb.transform.Find("fun5").gameObject;
        fun6 = groupOb.transform.Find("fun6").gameObject;
        gzNodeInterface = GetComponent<GzNodeOfUGUIInterface>();


        // The interface gets this node before initFunName, and initFunPage runs after both.
        gzNodeInterface.setGzNode(this);
        gzNodeInterface.initFunName();



        fun1.GetComponent<Button>().onClick.AddListener(fun1Click);
        fun2.GetComponent<Button>().onClick.AddListener(fun2Click);
        fun3.GetComponent<Button>().onClick.AddListener(fun3Click);
        fun4.GetComponent<Button>().onClick.AddListener(fun4Click);
        fun5.GetComponent<Button>().onClick.AddListener(fun5Click);
        fun6.GetComponent<Button>().onClick.AddListener(fun6Click);

        initFunPage();
        groupOb.SetActive(showFun);
        funPagePanel.SetActive(showFun);
    }

    public void initFunPage()
    {
        funPagePanel = transform.Find("testLogin/functionList").gameObject;
        funPageList.Clear();
        for (int i = 1; i <= 9; i++)
        {
            // goName is copied per iteration so each listener reports its own button's name.
            GameObject go = transform.Find("testLogin/functionList/fun" + i).gameObject;
            string goName = go.name;
            funPageList.Add(go);
            go.GetComponent<Button>().onClick.AddListener(() =>
            {
                funPageFun(goName);
            });

        }
    }


    public void funPageFun(string goname)
    {

        // Only the last character is parsed, so "fun7" gives 7; names must end in a single digit.
        int index = int.Parse(goname.Substring(goname.Length - 1, 1));

        switch (index)
        {
            case 7://left
                curPageIndex--;
                if (curPageIndex <= 0)
                {
                    curPageIndex = 0;
                }
                refreshPageInfo();
                break;
            case 8://close
                // Resets the selection to the first function, then toggles visibility, hiding the
                // panel when it is shown.
                functionTypeIndex = 0;
                testButtonLogic();
                break;
            case 9://right
                curPageIndex++;
                // Clamps to the last page, so paging right at the end stays there.
                if (curPageIndex >= getMaxPage())
                {
                    curPageIndex = getMaxPage() - 1;
                }
                refreshPageInfo();
                break;
            default:
                // Example: page 1, button 3 gives 6*1+3-1 = 8; range is checked only later in
                // refreshAllBtn.
                int realIndex = onePageCount * curPageIndex + index - 1;
                functionTypeIndex = realIndex;
                refreshFunButtonLogic();
                break;
        }
    }

    /// <summary>
    /// Ceiling division: 14 names gives remainder 2, (14-2)/6 = 2, plus 1 = 3 pages.
    /// </summary>
    public int getMaxPage()
    {
        int maxPage = 1;
        int remainCount = funTypeName.Length % onePageCount;
        maxPage = (funTypeName.Length - remainCount) / onePageCount;
        if (remainCount > 0)
        {
            maxPage = maxPage + 1;
        }
        return maxPage;
    }
    public void refreshPageInfo()
    {
        // Slots past the end of funTypeName get blank labels: on page 2 of 14 names, only indexes
        // 12 and 13 are named.
        int startIndex = curPageIndex * onePageCount;
        int endIndex = startIndex + onePageCount;
        for (int i = startIndex; i < endIndex; i++)
        {

            if (i >= funTypeName.Length)
            {
                funPageList[i - startIndex].transform.Find("Label").GetComponent<Text>().text = "";
            }
            else
            {
                funPageList[i - startIndex].transform.Find("Label").GetComponent<Text>().text = funTypeName[i];
            }
        }

    }

    /// <summary>
    /// Shows action buttons 1–4, hides 5–6, then lets the interface adjust them for the selected
    /// function before the label is updated.
    /// </summary>
    public void refreshAllBtn()
    {
        fun1.SetActive(true);
        fun2.SetActive(true);
        fun3.SetActive(true);
        fun4.SetActive(true);
        fun5.SetActive(false);
        fun6.SetActive(false);
        gzNodeInterface.subRefreshAllBtnLogic(functionTypeIndex, -1);
        if (functionTypeIndex >= 0 && functionTypeIndex < funTypeName.Length)
        {
            funTypeLbl.text = funTypeName[functionTypeIndex];
        }
        else
        {
            Debug.LogError("下标溢出" + functionTypeIndex + ":" + funTypeName.Length);
        }
    }

    /// <summary>
    /// Sets the button's Label child text and makes the button visible.
    /// </summary>
    public void setButtonLbl(GameObject go, string txt)
    {
        go.transform.Find("Label").GetComponent<Text>().text = txt;
        go.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void testButtonLogic()
    {
        // Toggles the action group and page panel together, then refreshes both.
        showFun = !showFun;
        groupOb.SetActive(showFun);
        funPagePanel.SetActive(showFun);
        refreshPageInfo();
        refreshAllBtn();
    }

    public void refreshFunButtonLogic()
    {
        Debug.LogError("刷新功能按钮");
        refreshPageInfo();
        refreshAllBtn();
    }

    void alphaLogic()
    {
    }

    public void fun1Click()
    {
        // Each action button passes the selected function and its fixed slot from 0 to 5.
        gzNodeInterface.funLogic(functionTypeIndex, 0);
    }

    public void fun2Click()
    {
        gzNodeInterface.funLogic(functionTypeIndex, 1);
    }

    public void fun3Click()
    {
        gzNodeInterface.funLogic(functionTypeIndex, 2);
    }

    public void fun4Click()
    {
        gzNodeInterface.funLogic(functionTypeIndex, 3);
    }

    public void fun5Click()
    {
        gzNodeInterface.funLogic(functionTypeIndex, 4);
    }

    public void fun6Click()
    {
        gzNodeInterface.funLogic(functionTypeIndex, 5);
    }

    public void setFunName(string[] funName)
    {
        funTypeName = funName;
    }

    /// <summary>
    /// Static entry point that reactivates the panel hidden in Awake.
    /// </summary>
    public static void showGzNode()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(true);
        }
    }
}
