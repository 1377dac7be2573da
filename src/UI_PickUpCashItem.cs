/*
 * One amount button in a withdraw grid. init binds its child nodes and click listener and stores
 * the owner and its grid index; setData assigns the dictionary item; refresh shows the button, or
 * hides it when no item is set. A click reports a key and the index back to the owner, which picks
 * the grid from the key.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PickUpCashItem : MonoBehaviour
{

    public CashDictItem cdi;

    public Image img_bg;
    public Image img_new_role;

    public Text txt_rmb;

    public int index = -1;
    public bool select = false;

    public ButtonInterface btnListener;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Must run before refresh or a click. The children are found by fixed names.
    /// </summary>
    public void init(ButtonInterface _btnListener,int _index) 
    {
        img_bg = GetComponent<Image>();

        img_new_role = transform.Find("item_pick_up_type_new_role").GetComponent<Image>();
        txt_rmb = transform.Find("txt_pick_up_type_name").GetComponent<Text>();

        img_bg.GetComponent<Button>().onClick.AddListener(btnClick);

        btnListener = _btnListener;

        index = _index;
    }

    //是否需要 刷新背景图
    public void refresh(bool changeBg = true) 
    {
        // No data hides the slot; this is how surplus grid slots disappear and how
        // getQuickLineCount leaves them out.
        if (cdi == null)
        {
            gameObject.SetActive(false);
        }
        else 
        {
            if (changeBg)
            {
                if (select)
                {
                    img_bg.sprite = UtilOfPrefab.GetSprite("other/img_select");
                }
                else
                {
                    img_bg.sprite = UtilOfPrefab.GetSprite("other/img_no_select");
                }
            }
          

            img_new_role.gameObject.SetActive(cdi.isFirst());
            txt_rmb.text = cdi.showName;

            gameObject.SetActive(true);
        }
    }

    public void setSelect(bool yn) 
    {
        // Skips the refresh when the state is unchanged.
        if (select == yn)
        {
            return;
        }

        select = yn;

        refresh();
    }

    public void btnClick() 
    {
        if (btnListener != null)
        {
            // Key 0 routes to the quick grid, but only for first-withdrawal amounts that are also
            // default picks; all other amounts send 1. Needs cdi to be set, which holds while the
            // slot is shown.
            int key = 1;
            if (cdi.isFirst() && cdi.isDefaultPick())
            {
                key = 0;
            }
            

            btnListener.buttonClick(gameObject, key, index);
        }
        else 
        {
            Debug.LogError("没有监听事件");
        }
    }

    public void setData(CashDictItem item) 
    {
        cdi = item;
    }

}
