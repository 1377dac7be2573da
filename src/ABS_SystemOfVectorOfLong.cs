/*
 * Stores long-keyed items in a public list that allows duplicate keys. abs_putData appends plain
 * items and inserts each ABS_OrderByItem before the first stored ordered item with a greater
 * index, so ordered items stay ascending by index. Key lookups return the first match, while
 * removeOfKey removes the last match. getAllData hands out the live list itself, and
 * getAllDataOfOrderBy and getBaseMessage build sorted or debug views on top of it. startIndex
 * shifts only getItemOfIndex.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 抽象100%用
/// </summary>
public abstract class ABS_SystemOfVectorOfLong : ABS_SystemOfGroupOfLong
{
    /// <summary>
    /// 操作项开始计算的索引-1 用于先执行unexc 再执行exc命令 小于0表示 在exc前面执行
    /// </summary>
    int startIndex = 0;

    /// <summary>
    /// Left null unless set, so the getBaseMessage header shows an empty name unless SystemName is
    /// assigned or getSystemName is overridden.
    /// </summary>
    private string systemName;
    /// <summary>
    /// 注意这个表示队列并非线程意义
    /// </summary>
    public List<ABS_SystemItemDataOfLong> datas = new List<ABS_SystemItemDataOfLong>();



    /// <param name="_startIndex">Start index.</param>
    public ABS_SystemOfVectorOfLong(int _startIndex)
    {
        startIndex = _startIndex;
    }
    public ABS_SystemOfVectorOfLong()
    {
    }


    #region  private function
    /// <summary>
    /// 添加数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public virtual bool putData(ABS_SystemItemDataOfLong data)
    {
        // Returns true in every case; a null is logged by abs_putData and not stored.
        abs_putData(data);
        return true;
    }
    #endregion



    #region  public function


    /// <summary>
    /// System的名字
    /// </summary>
    public string SystemName
    {
        get { return systemName; }
        set { systemName = value; }
    }


    /// <summary>
    /// 添加数据
    /// </summary>
    /// <param name="data"></param>
    protected void abs_putData(ABS_SystemItemDataOfLong data)
    {
        if (data == null)
        {
            Debug.LogError("添加目标时,目标为空,退出");
            return;
        }


        //先加入des 变小的 然后是asc 再加入asc 最后加入des
        if (data is ABS_OrderByItem)
        {
            bool hasAdd = false;
            for (int i = 0; i < datas.Count; i++)
            {
                // The comparison is strict, so an item whose index equals a stored one goes after
                // it. With stored ordered indexes [1, 3, 5], putting index 4 gives [1, 3, 4, 5],
                // and a second 3 lands after the first 3. Plain items between them keep their
                // positions.
                if (datas[i] is ABS_OrderByItem && ((ABS_OrderByItem)(object)(datas[i])).getIndex() > ((ABS_OrderByItem)(object)(data)).getIndex())
                {
                    datas.Insert(i, data);
                    hasAdd = true;
                    break;
                }
            }
            if (hasAdd == false)
            {
                datas.Add(data);
            }
        }
        else
        {
            datas.Add(data);
        }
    }

    /// <summary>
    /// 根据索引找到对应的操作
    /// </summary>
    /// <param name="index"></param>
    /// <returns>The of index.</returns>
    public virtual ABS_SystemItemDataOfLong removeOfIndex(int index)
    {
        return removeOfIndexLogic(index);
    }
    /// <summary>
    /// 根据索引找到对应的操作
    /// </summary>
    /// <param name="index"></param>
    /// <returns>The of index.</returns>
    protected ABS_SystemItemDataOfLong removeOfIndexLogic(int index)
    {
        ABS_SystemItemDataOfLong item = null;
        // Uses the raw list position, without the startIndex shift that getItemOfIndex applies.
        // Out-of-range positions return null and remove nothing.
        if (datas.Count > index && index >= 0)
        {
            item = datas[index];
            datas.RemoveAt(index);
        }
        return item;
    }
    /// <summary>
    /// 移除对应的项目
    /// </summary>
    public virtual void remove(ABS_SystemItemDataOfLong item)
    {
        // List.Remove drops only the first element equal to item and does nothing when none
        // matches.
        datas.Remove(item);
    }
    /// <summary>
    /// 根据key移除
    /// </summary>
    /// <param name="key"></param>
    public virtual ABS_SystemItemDataOfLong removeOfKey(long key)
    {
        return removeOfKeyLogic(key);
    }
    /// <summary>
    /// 根据key移除
    /// </summary>
    /// <param name="key"></param>
    protected ABS_SystemItemDataOfLong removeOfKeyLogic(long key)
    {
        // When no item has the key, t stays the null from getItemOfKey. When some do, the backward
        // loop replaces t with the last match and removes only that one, so with keys [7, 2, 7]
        // the third element is returned and removed.
        ABS_SystemItemDataOfLong t = getItemOfKey(key);
        for (int i = datas.Count - 1; i >= 0; i--)
        {
            if (datas[i].getKey() == key)
            {
                t = datas[i];
                datas.RemoveAt(i);
                break;
            }
        }
        return t;
    }


    protected ABS_SystemItemDataOfLong getItemOfIndex(int index)
    {
        // The accepted range is startIndex to startIndex + Count - 1. With startIndex -1 and three
        // items, index -1 returns datas[0], index 1 returns datas[2], and index 2 returns null.
        if (index >= startIndex && index < datas.Count + startIndex)
        {
            return datas[index - startIndex];
        }
        return null;
    }
    /// <summary>
    /// 根据主键 找出第一个符合的
    /// </summary>
    /// <returns></returns>
    protected ABS_SystemItemDataOfLong getItemOfKey(long key)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].getKey() == key)
            {
                return datas[i];
            }
        }
        return null;
    }
    /// <summary>
    ///  根据主键 找出符合的队列
    /// </summary>
    /// <returns></returns>
    protected List<ABS_SystemItemDataOfLong> getItemsOfKey(long key)
    {
        List<ABS_SystemItemDataOfLong> Ls = new List<ABS_SystemItemDataOfLong>();
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].getKey() == key)
            {
                Ls.Add(datas[i]);
            }
        }
        return Ls;
    }
    /// <summary>
    /// 根据主键查询是否有相应的对象
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool hasItemOfKey(long key)
    {
        return getItemOfKey(key) != null;
    }

    /// <summary>
    /// 判断系统中是否有该主键的对象
    /// </summary>
    /// <returns><c>true</c>, if contain was ised, <c>false</c> otherwise.</returns>
    /// <param name="item">Item.</param>
    public bool isContain(ABS_SystemItemDataOfLong item)
    {
        // Matches by key, not by reference, so a different object with the same key counts as
        // contained.
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].getKey() == item.getKey())
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 清除记录 
    /// </summary>
    public override void clear()
    {
        datas.Clear();
    }


    /// <summary>
    /// 注意在不希望远程调用时可以不重写
    /// </summary>
    /// <returns></returns>
    public override List<ABS_SystemItemDataOfLong> getAllData()
    {
        // Returns the live list, not a copy, so callers that modify it change this system
        // directly.
        return datas;
    }

    /// <summary>
    /// 您真正在用的命令
    /// 得到排序的列表对象 这样x++可以减去计算 注意这个是从右下 到左上的顺序  x到了最大值后再向下换 具体看排序是横向还是纵向
    /// </summary>
    /// <returns></returns>
    public List<ABS_SystemItemDataOfLong> getAllDataOfOrderBy()
    {
        List<ABS_OrderByItem> Ls_orderby = getOrderByList();
        List<ABS_SystemItemDataOfLong> lls_back = new List<ABS_SystemItemDataOfLong>();
        List<ABS_OrderByItem> Ls_temp = new List<ABS_OrderByItem>();
        // Same rule as the map form: only ordered items survive sorting, so mixed contents give a
        // list shorter than size(), which getBaseMessage detects.
        if (Ls_orderby.Count > 0)
        {
            Ls_temp = OrderByFunction.orderByOfNewData(Ls_orderby);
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
    /// 获取排列队列
    /// </summary>
    /// <returns>The order by list.</returns>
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
    public virtual int size()
    {
        return datas.Count;
    }


    /// <summary>
    /// 返回此系统中所有数据的信息 程序员测试用
    /// </summary>
    /// <returns></returns>
    public virtual string getBaseMessage()
    {
        return getBaseMessage(null);
    }
    /// <summary>
    /// 返回此系统中所有数据的信息 程序员测试用
    /// </summary>
    /// <returns></returns>
    public virtual string getBaseMessage(string space)
    {
        StringBuffer sb = StringBuffer.getStringBufferOfGetMessage();
        sb.setSpace(space);

        sb.append("显示" + getSystemName() + "信息");
        List<ABS_SystemItemDataOfLong> Ls_data = getAllDataOfOrderBy();
        // Falls back to the unsorted list when the sorted one has dropped plain items, so every
        // item is printed.
        if (Ls_data.Count != size())
        {
            Ls_data = getAllData();
        }
        int n = Ls_data.Count;
        sb.append("共" + n + "个项");
        for (int i = 0; i < n; i++)
        {
            sb.append(space + "第" + i + "项的信息是" + Ls_data[i].getMessage());
        }
        return sb.getMessage();
    }

    public virtual string getSystemName()
    {
        return SystemName;
    }
    public ABS_SystemItemDataOfLong getLastItem()
    {
        // Gives the last list element, which is not the most recently added item when an ordered
        // item was inserted in the middle.
        if (datas.Count > 0)
        {
            return datas[datas.Count - 1];
        }
        return null;
    }


    #endregion


}
