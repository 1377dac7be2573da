/*
 * Builds and owns the shop rows. initAll destroys the existing rows, creates one UIShopItemCombo
 * per three items, fills its slots and lays them out with checkScroll. reSetAnimalVarData rebinds
 * new items to the rows that already exist without creating any. The order of comboList is the row
 * order, which UI_Shop relies on to map an animal id to a row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_ShopNode : MonoBehaviour
{
    public RectTransform content;

    public ScrollRect scrollRect;

    public List<UIShopItemCombo> comboList = new List<UIShopItemCombo>();

    public int w;
    public int h = 290;

    public bool reSize = false;

    private void Start()
    {
        
    }

    private void Update()
    {
        if (reSize)
        {
            reSize = false;
            checkScroll();
        }
    }

    public void checkScroll()
    {
        // 300 per row, so 5 rows give a content height of 1500. Each row sits at x 350 and y
        // −300×i.
        int h1 = comboList.Count * 300;
        content.sizeDelta = new Vector2(0, h1);


        for (int i = 0; i < comboList.Count; i++)
        {
            comboList[i].GetComponent<RectTransform>().localPosition = new Vector3(350, -300 * i, 0);
        }
    }

    public void destroyAll()
    {
        for (int i = 0; i < comboList.Count; i++)
        {
            Destroy(comboList[i].gameObject);
        }
        // Clearing the list after destroying the rows keeps later loops from touching destroyed
        // objects.
        comboList.Clear();
    }

    public void initAll()
    {
        destroyAll();
        StageModeType s_mode = StageTempSystem.Instance().getCurStageModeType();
        List<AnimalVarItem> tvar = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAllShowDataOfStageMode();
        // 每3个 放置一个
        UIShopItemCombo tmpCombo = null;
        for (int i = 0; i < tvar.Count; i++)
        {
            // Starts a new row on every third item, and the item goes into slot i%3. For example,
            // 7 items give 3 rows, the last holding one item.
            if (i % 3 == 0)
            {
                tmpCombo = createNewShopItemCombo();
            }

            // The item is fetched by index from the stage system rather than taken from tvar[i].
            AnimalVarItem avi = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getItemOfIndex(i);
            tmpCombo.setAnimalVarItemOfIndex(i % 3, avi);
        }

        checkScroll();
    }

    public void reSetAnimalVarData()
    {
        UIShopItemCombo tmpCombo = null;
        List<AnimalVarItem> tvar = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAllShowDataOfStageMode();
        for (int i = 0; i < tvar.Count; i++)
        {
            if (i % 3 == 0)
            {
                // Reuses row i/3. If there are more items than the rows built by initAll, this
                // index is out of range.
                tmpCombo = comboList[i / 3];
            }

            AnimalVarItem avi = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getItemOfIndex(i);
            tmpCombo.setAnimalVarItemOfIndex(i % 3, avi);
        }
    }

    public void refreshAll()
    {
        for (int i = 0; i < comboList.Count; i++)
        {
            comboList[i].refreshAll();
        }
    }

    private UIShopItemCombo createNewShopItemCombo()
    {
        UIShopItemCombo combo = UtilOfPrefab.GetShopCombo(content.gameObject);
        // A new row hides all its slots, so the unfilled slots in the last row stay hidden.
        combo.hideAllSub();
        comboList.Add(combo);
        return combo;
    }

    public void toTop()
    {
        // Moves the content back to its origin, which is the top of the list.
        content.GetComponent<RectTransform>().localPosition = new Vector3(0, 0);
    }
}
