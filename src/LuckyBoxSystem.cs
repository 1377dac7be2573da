/*
 * Holds the lucky box prize slots as one shared instance, turns them into OpenBoxItem entries for
 * display, and draws a slot by weight.
 */
using System.Collections.Generic;
using UnityEngine;

public class LuckyBoxSystem : ABS_SystemOfVectorOfLongT<LuckyBoxItem>{

    //1、建立单例
    private static LuckyBoxSystem instance;

    /// <summary>
    /// 当前 总的权重
    /// </summary>
    public int allWeight = 0;

    public static LuckyBoxSystem Instance {
        get
        {
            if (instance == null)
            {
                instance = new LuckyBoxSystem();
            }

            return instance;
        }
    }


    /// <summary>
    /// 现在 转换成 box item
    /// </summary>
    /// <returns></returns>
    public List<OpenBoxItem> getOpenBoxList()
    {
        List<OpenBoxItem> re = new List<OpenBoxItem>();

        LuckyBoxItem luckyBoxItem;
        OpenBoxItem openBoxItem;
        for (int i=0;i<size();i++)
        {
            luckyBoxItem = getItemOfIndex(i);
            openBoxItem = new OpenBoxItem();

            // index is the list position, not the item's own index field.
            openBoxItem.index = i;
            openBoxItem.name = luckyBoxItem.title;
            openBoxItem.iconType = luckyBoxItem.iconType;
            openBoxItem.value = luckyBoxItem.value;

            re.Add(openBoxItem);

        }

        return re;
    }

    public int randomIndex()
    {
        // A value drawn with allWeight is matched against each slot's range, with start included
        // and end excluded. With ranges 0 to 10 and 10 to 40, a draw of 25 picks slot 1, and when
        // no range matches the result is 0.
        int ran = GzUnityTools.RandomValue(allWeight);
        LuckyBoxItem item;
        for (int i=0;i<size();i++)
        {
            item = getItemOfIndex(i);
            if (ran >= item.start&& ran < item.end)
            {
                return i;
            }
        }

        Debug.Log("出错,随机成0");
        return 0;
    }
}
