using System.Collections.Generic;
using System;

/// <summary>
/// 抽象100%用
/// </summary>
public abstract class ABS_SystemOfVectorT<T> : ABS_BaseSystemOfGroup
{
    /// <summary>
    /// 系统名称
    /// </summary>
    public string SystemName = "";


    public List<T> datas = new List<T>();

    /// <summary>
    /// 添加数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public virtual bool putData(T data)
    {
        if (data is ABS_SystemItemData)
        {
            datas.Add(data);
            return true;
        }
        return false;
    }


    /// <summary>
    /// 根据主键找对应的操作项
    /// </summary>
    /// <returns>The item of key.</returns>
    /// <param name="key">Key.</param>
    public T getItemOfKey(string key)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            if (((ABS_SystemItemData)(object)datas[i]).getKey() == key)
            {
                return datas[i];
            }
        }
        return default(T);
    }

    /// <summary>
    /// 根据主键找对应的操作项
    /// </summary>
    /// <returns>The item of key.</returns>
    /// <param name="key">Key.</param>
    public T getItemOfKey(int key)
    {
        return getItemOfKey(key.ToString());
    }

    /// <summary>
    /// 根据索引找对应的操作项
    /// </summary>
    /// <returns>The item of index.</returns>
    /// <param name="index">Index.</param>
    public T getItemOfIndex(int index)
    {
        if (index >= 0 && index < datas.Count)
        {
            return datas[index];
        }
        return default(T); ;
    }


    /// <summary>
    /// 清除记录 
    /// </summary>
    public override void clear()
    {
        datas.Clear();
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
    /// 根据索引找到对应的操作
    /// </summary>
    /// <param name="index"></param>
    /// <returns>The of index.</returns>
    public virtual T removeOfIndex(int index)
    {
        return removeOfIndexLogic(index);
    }
    /// <summary>
    /// 根据索引找到对应的操作
    /// </summary>
    /// <param name="index"></param>
    /// <returns>The of index.</returns>
    protected T removeOfIndexLogic(int index)
    {
        T item = default(T);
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
    public virtual void remove(ABS_SystemItemData item)
    {
        datas.Remove((T)(object)item);
    }

    /// <summary>
    /// 根据key移除
    /// </summary>
    /// <param name="key"></param>
    public virtual T removeOfKey(string key)
    {
        return removeOfKeyLogic(key);
    }
    /// <summary>
    /// 根据key移除
    /// </summary>
    /// <param name="key"></param>
    protected T removeOfKeyLogic(string key)
    {
        T t = getItemOfKey(key);
        for (int i = 0; i < datas.Count; i++)
        {
            if (((ABS_SystemItemData)(object)datas[i]).getKey() == key)
            {
                datas.RemoveAt(i);
                break;
            }
        }
        return t;
    }





    /// <summary>
    /// 返回此系统中所有数据的信息 程序员测试用
    /// </summary>
    /// <returns></returns>
    public virtual string getBaseMessage()
    {
        string msg = getBaseMessage(null);
        return msg;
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
        List<T> Ls_data = getAllDataOfOrderBy();
        if (Ls_data.Count != size())
        {
            Ls_data = getAllData();
        }
        int n = Ls_data.Count;
        sb.append("共" + n + "个项");
        for (int i = 0; i < n; i++)
        {
            sb.append(space + "第" + i + "项的信息是" + ((ABS_SystemItemData)(object)(Ls_data[i])).getMessage());
        }
        return sb.getMessage();
    }


    public List<T> getAllDataOfOrderBy()
    {
        List<ABS_OrderByItem> Ls_orderby = getOrderByList();
        List<T> lls_back = new List<T>();
        List<ABS_OrderByItem> Ls_temp = new List<ABS_OrderByItem>();
        if (Ls_orderby.Count > 0)
        {
            Ls_temp = OrderByFunction.orderByOfNewData(Ls_orderby);
            Ls_orderby.Clear();
            for (int i = 0; i < Ls_temp.Count; i++)
            {
                lls_back.Add((T)(object)(Ls_temp[i]));
            }
        }
        else
        {
            return getAllData();
        }
        return lls_back;
    }
    /// <summary>
    /// 您真正在用的命令
    /// 得到排序的列表对象 这样x++可以减去计算 注意这个是从右下 到左上的顺序  x到了最大值后再向下换 具体看排序是横向还是纵向
    /// </summary>
    /// <returns></returns>
    public List<T> getAllDataOfDescOrderBy()
    {
        List<T> ls_all = getAllDataOfOrderBy();
        List<T> ls_back = new List<T>();
        for (int i = ls_all.Count - 1; i >= 0; i--)
        {
            ls_back.Add(ls_all[i]);
        }
        return ls_back;
    }


    List<ABS_OrderByItem> getOrderByList()
    {
        List<ABS_OrderByItem> lls_back = new List<ABS_OrderByItem>();

        List<T> lls_ree = getAllData();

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
    /// 根据主键查询是否有相应的对象
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool hasItemOfKey(string key)
    {
        return getItemOfKey(key) != null;
    }

    /// <summary>
    /// 判断系统中是否有该主键的对象
    /// </summary>
    /// <returns><c>true</c>, if contain was ised, <c>false</c> otherwise.</returns>
    /// <param name="item">Item.</param>
    public bool isContain(ABS_SystemItemData item)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            if (((ABS_SystemItemData)(object)datas[i]).getKey() == item.getKey())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 注意在不希望远程调用时可以不重写
    /// </summary>
    /// <returns></returns>
    public virtual List<T> getAllData()
    {
        return datas;
    }
    /// <summary>
    /// 对外接口  必须使用 系别名称差点忘了
    /// </summary>
    public virtual string getSystemName()
    {
        return SystemName;
    }



}
