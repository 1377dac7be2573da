/*
 * Gives batch operations over the long-keyed items a subclass exposes through getAllData.
 * clearAllDataOfGroup calls clear on each listed item that is itself a group, one level down.
 * getAllDataOfSubItem walks nested groups recursively and returns only the leaf items. The base
 * getAllData returns null and the base clear does nothing, so both batch methods rely on a
 * subclass that overrides getAllData.
 */
using System.Collections.Generic;

/// <summary>
///  无法实现 操作本类的功能，只是简化 下面的操作模型
///  比如 批量清楚下面一级的系统
/// </summary>
public class ABS_SystemOfGroupOfLong : ABS_BaseSystemOfGroup
{

    #region  private function



    #endregion


    #region  public function

    /// <summary>
    /// 如果有 组格式的子项目清楚
    /// </summary>
    public void clearAllDataOfGroup()
    {
        List<ABS_SystemItemDataOfLong> lls_ree = getAllData();
        for (int i = 0; i < lls_ree.Count; i++)
        {
            if (lls_ree[i] is ABS_SystemOfGroupOfLong)
            {
                ((ABS_SystemOfGroupOfLong)(object)(lls_ree[i])).clear();
            }
        }
    }


    #endregion


    #region  getter setter

    public virtual List<ABS_SystemItemDataOfLong> getAllData()
    {
        return null;
    }

    public override void clear()
    {
    }


    /// <summary>
    /// 获得所有的子项目
    /// </summary>
    /// <returns></returns>
    public List<ABS_SystemItemDataOfLong> getAllDataOfSubItem()
    {
        List<ABS_SystemItemDataOfLong> lls_items = new List<ABS_SystemItemDataOfLong>();
        List<ABS_SystemItemDataOfLong> temp1;
        ABS_SystemItemDataOfLong temp2;
        List<ABS_SystemItemDataOfLong> allSystem = getAllData();
        for (int i = 0; i < allSystem.Count; i++)
        {
            temp2 = allSystem[i];
            if (temp2 is ABS_SystemOfGroupOfLong)
            {
                // Recursion is depth-first: for a list [x, group B] where B holds [y, z], the
                // result is [x, y, z].
                temp1 = ((ABS_SystemOfGroupOfLong)(object)temp2).getAllDataOfSubItem();
                for (int j = 0; j < temp1.Count; j++)
                {
                    lls_items.Add(temp1[j]);
                }
            }
            else
            {
                lls_items.Add(temp2);
            }
        }
        return lls_items;
    }


    #endregion





}
