/*
 * Returns a new list of the given ordered items sorted ascending by getIndex, leaving the input
 * list untouched.
 */
using System.Collections.Generic;
/// <summary>
/// 完成dest or asc的排列功能
/// </summary>
public class OrderByFunction
{
    /// <summary>
    /// 将新的数据亲求出来 并且排序
    /// </summary>
    /// <returns>The role event of neworder by.</returns>
    /// <param name="lst">Lst.</param>
    public static List<ABS_OrderByItem> orderByOfNewData(List<ABS_OrderByItem> lst)
    {
        List<ABS_OrderByItem> lls_back = new List<ABS_OrderByItem>();
        ABS_OrderByItem temp;
        bool hasAdd = false;
        // Input is read from the end, and an equal index goes after those already placed, so ties
        // come out in reverse input order: [a(2), b(1), c(2)] gives [b, c, a].
        for (int i = lst.Count - 1; i >= 0; i--)
        {
            temp = lst[i];
            hasAdd = false;
            for (int j = 0; j < lls_back.Count; j++)
            {
                if (lls_back[j].getIndex() > temp.getIndex())
                {
                    lls_back.Insert(j, temp);
                    hasAdd = true;
                    break;
                }
            }
            if (hasAdd == false)
            {
                lls_back.Add(temp);
            }
        }
        return lls_back;
    }
}
