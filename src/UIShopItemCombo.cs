/*
 * Wraps a list of UIShopItem slots set in the inspector. It passes hide, refresh and price refresh
 * to every slot, fills one slot by index, and reports whether every slot holds an item.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShopItemCombo : MonoBehaviour
{
    public List<UIShopItem> viewShopItemList = new List<UIShopItem>();
    public const int width = 700;
    public const int height = 300;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public  void setAnimalVarItemOfIndex(int index,AnimalVarItem avi)
    {
        // There is no bounds check, so an index outside the list throws
        // ArgumentOutOfRangeException.
        viewShopItemList[index].setAnimalVarItem(avi);
    }

    public void hideAllSub()
    {
        for(int i=0;i< viewShopItemList.Count; i++)
        {
            viewShopItemList[i].hide();
        }
    }

    public bool isFull()
    {
        int p_num = 0;
        for (int i = 0; i < viewShopItemList.Count; i++)
        {
            if(viewShopItemList[i].hasAnimalVarItem())
            {
                p_num += 1;
            }
        }
        // An empty list gives 0 == 0, so a combo with no slots reports itself full.
        return p_num == viewShopItemList.Count;
    }

    public void refreshAll()
    {
        for(int i=0;i<viewShopItemList.Count;i++)
        {
            viewShopItemList[i].refresh(true);
        }
    }

    public void refreshPrice()
    {
        for(int i=0;i<viewShopItemList.Count;i++)
        {
            viewShopItemList[i].refreshPrice();
        }
    }

}
