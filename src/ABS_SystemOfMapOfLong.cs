/*
 * Holds long-keyed items in a dictionary, one item per key, and a re-put key replaces the earlier
 * item. Subclasses implement putData, normally by calling abs_putData, while lookups and removals
 * go straight to the dictionary. getAllData copies the values into a new list in the dictionary's
 * own enumeration order. getAllDataOfOrderBy sorts the items that implement ABS_OrderByItem
 * through OrderByFunction, and getBaseMessage builds a debug dump from one of those two lists.
 */
using System.Collections.Generic;

/// <summary>
/// 以map注册 
/// ps的插件系统 也要求能够注册删除对应的插件 不重复
/// 表示一个map结构  但是要判断重复  一但发现添加的是重复的 则先删除原来的 因为他可能是补c充修改过的
/// </summary>
public abstract class ABS_SystemOfMapOfLong : ABS_SystemOfGroupOfLong
{
    //效果转换类型(效果，与行为的对应关系，有意义)
    public static readonly string SPACE_OF_BATTLE_ROLE_EVENT = "\t\t";

    /// <summary>
    /// Default label printed in the getBaseMessage header; the named constructor or the SystemName
    /// setter replaces it.
    /// </summary>
    string systemName = "系统";
    /// <summary>
    /// 真实数据容器
    /// </summary>
    Dictionary<long, ABS_SystemItemDataOfLong> datas = new Dictionary<long, ABS_SystemItemDataOfLong>();



    #region  construct

    public ABS_SystemOfMapOfLong()
    {
    }

    public ABS_SystemOfMapOfLong(string name)
    {
        systemName = name;
    }
    #endregion



    #region  private function

    /// <summary>
    /// A null is ignored. An existing entry is removed first because Dictionary.Add throws on a
    /// duplicate key: putting key 5 with value a and then key 5 with value b leaves only b, and
    /// size stays 1.
    /// </summary>
    protected void abs_putData(ABS_SystemItemDataOfLong data)
    {
        if (data != null)
        {
            if (datas.ContainsKey(data.getKey()))
            {
                datas.Remove(data.getKey());
            }
            datas.Add(data.getKey(), data);
        }
    }
    public abstract void putData(ABS_SystemItemDataOfLong data);


    /// <summary>
    /// 根据主键移除
    /// </summary>
    /// <param name="key"></param>
    public virtual ABS_SystemItemDataOfLong removeOfKey(long key)
    {
        return removeOfKeyLogic(key);
    }
    /// <summary>
    /// 根据主键移除
    /// </summary>
    /// <param name="key"></param>
    protected ABS_SystemItemDataOfLong removeOfKeyLogic(long key)
    {
        // Reads the item before removing it; a missing key yields null, and Dictionary.Remove
        // leaves the map unchanged without throwing.
        ABS_SystemItemDataOfLong t = getItemOfKey(key);
        datas.Remove(key);
        return t;
    }
    /// <summary>
    /// 根据键值寻找指定的项
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    protected ABS_SystemItemDataOfLong getItemOfKey(long key)
    {
        // The ContainsKey check avoids the KeyNotFoundException the indexer throws on a missing
        // key.
        if (datas.ContainsKey(key))
        {
            return datas[key];
        }
        else
        {
            return null;
        }
    }


    #endregion



    #region  public function


    /// <summary>
    /// 清除记录 
    /// </summary>
    public override void clear()
    {
        datas.Clear();
    }

    /// <summary>
    /// Builds a fresh list on each call, so adding to or removing from it does not change the
    /// dictionary; the items themselves are shared.
    /// </summary>
    public override List<ABS_SystemItemDataOfLong> getAllData()
    {
        List<ABS_SystemItemDataOfLong> Ls = new List<ABS_SystemItemDataOfLong>();
        foreach (ABS_SystemItemDataOfLong item in datas.Values)
        {
            Ls.Add(item);
        }
        return Ls;
    }
    public List<ABS_SystemItemDataOfLong> getAllDataOfOrderBy()
    {
        List<ABS_OrderByItem> Ls_orderby = getOrderByList();
        List<ABS_SystemItemDataOfLong> lls_back = new List<ABS_SystemItemDataOfLong>();
        List<ABS_OrderByItem> Ls_temp = new List<ABS_OrderByItem>();
        // With no ordered items the full list comes back unsorted. Otherwise only the ordered
        // items are returned, so a map mixing ordered and plain items yields fewer entries than
        // size().
        if (Ls_orderby.Count > 0)
        {
            Ls_temp = OrderByFunction.orderByOfNewData(Ls_orderby);
            // Clears only the temporary list from getOrderByList, not the dictionary.
            Ls_orderby.Clear();
            for (int i = 0; i < Ls_temp.Count; i++)
            {
                lls_back.Add((ABS_SystemItemDataOfLong)(object)(Ls_temp[i]));
            }
        }
        else
        {
            return getAllData();
        }
        return lls_back;
    }



    /// <summary>
    ///  真实操作的排序列表
    /// </summary>
    /// <returns></returns>
    List<ABS_OrderByItem> getOrderByList()
    {
        List<ABS_OrderByItem> lls_back = new List<ABS_OrderByItem>();

        List<ABS_SystemItemDataOfLong> lls_ree = getAllData();

        for (int i = 0; i < lls_ree.Count; i++)
        {
            if (lls_ree[i] is ABS_OrderByItem)
            {
                lls_back.Add((ABS_OrderByItem)(object)lls_ree[i]);
            }
        }
        return lls_back;
    }


    /// <summary>
    /// 获取该系统中有多少个操作数据
    /// </summary>
    /// <returns></returns>
    public int size()
    {
        return datas.Count;
    }



    /// <summary>
    /// 返回此系统中所有数据的信息 程序员测试用
    /// </summary>
    /// <returns></returns>
    public string getBaseMessage()
    {
        string msg = getBaseMessage(null);
        return msg;
    }
    /// <summary>
    /// 返回此系统中所有数据的信息 程序员测试用
    /// </summary>
    /// <returns></returns>
    public string getBaseMessage(string space)
    {
        StringBuffer sb = StringBuffer.getStringBufferOfGetMessage();
        sb.setSpace(space);

        sb.append("显示" + systemName + "信息");
        List<ABS_SystemItemDataOfLong> Ls_data = getAllDataOfOrderBy();
        // A shorter sorted list means some items are not ordered, so the dump falls back to every
        // item in enumeration order.
        if (Ls_data.Count != size())
        {
            Ls_data = getAllData();
        }
        int n = Ls_data.Count;
        sb.append("共" + n + "个项");
        for (int i = 0; i < n; i++)
        {
            // A null space concatenates as empty text, and item numbering starts at 0.
            sb.append(space + "第" + i + "项的信息是" + Ls_data[i].getMessage());
        }
        return sb.getMessage();
    }
    #endregion


    #region  getter setter


    public string SystemName
    {
        get { return systemName; }
        set { systemName = value; }
    }

    /// <summary>
    /// 判断系统中是否有该主键的对象
    /// </summary>
    /// <returns><c>true</c>, if contain was ised, <c>false</c> otherwise.</returns>
    /// <param name="key">Key.</param>
    public bool isContainsKey(long key)
    {
        return datas.ContainsKey(key);
    }

    #endregion






}
