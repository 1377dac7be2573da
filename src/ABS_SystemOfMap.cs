/*
 * Keyed collection base that stores items in a dictionary under their getKey value, so each key
 * holds at most one item. Subclasses implement putData and forward to abs_putData. Lookups by int
 * or long use the number's string form. Listing comes either unsorted from getAllData or sorted
 * through the ABS_OrderByItem path, and getBaseMessage prints whichever list covers every item.
 */
using System.Collections.Generic;
using UnityEngine;

	/// <summary>
	/// 采用字典类型方式存储的系统项
	/// </summary>
public abstract class ABS_SystemOfMap : ABS_SystemOfGroup {

    public static readonly string SPACE_OF_BATTLE_ROLE_EVENT = "\t\t";

	/// <summary>
	/// 添加目标项
	/// </summary>
    public abstract void putData(ABS_SystemItemData data);
    
	//系统的名字
	private string systemName = "系统";

	//管理的数据
	public Dictionary<string,ABS_SystemItemData> datas = 
    new  Dictionary<string, ABS_SystemItemData>();

	public ABS_SystemOfMap() {
	}

	public ABS_SystemOfMap(string name) {
		this.systemName = name;
	}

    /// <summary>
    /// Removing before adding makes a repeated key replace the stored item, because Dictionary.Add
    /// alone throws on an existing key. Null data is ignored.
    /// </summary>
    protected void abs_putData(ABS_SystemItemData data) {
        if (data != null) {
            datas.Remove(data.getKey());
            datas.Add(data.getKey(), data);
        }
    }

    public virtual ABS_SystemItemData removeOfKey(string key) {
        return removeOfKeyLogic(key); ;
    }

    /// <summary>
    /// Returns the item that was stored, or null if the key was absent; removing a missing key
    /// changes nothing.
    /// </summary>
    protected ABS_SystemItemData removeOfKeyLogic(string key) {
        ABS_SystemItemData tempData = getItemOfKey(key);
        datas.Remove(key);
        return tempData;
    }

    protected ABS_SystemItemData getItemOfKey(string key) {
        if (datas.ContainsKey(key)) {
            return datas[key];
        }
        return null;
    }

    /// <summary>
    /// The key 7 as an int or a long is looked up as the string "7", the same as the string
    /// overload.
    /// </summary>
    protected ABS_SystemItemData getItemOfKey(int key) {
        return getItemOfKey(key.ToString());
    }
    protected ABS_SystemItemData getItemOfKey(long key) {
        return getItemOfKey(key.ToString());
    }

    public override void clear() {
        datas.Clear();
    }

    /// <summary>
    /// Copies the values into a new list, so callers can change the list without touching datas.
    /// Dictionary enumeration order is not specified, so no order is promised.
    /// </summary>
    public override List<ABS_SystemItemData> getAllData() {
        List<ABS_SystemItemData> allData = new List<ABS_SystemItemData>();
        foreach (ABS_SystemItemData data in datas.Values) {
            allData.Add(data);
        }
        return allData;
    }
    	/// <summary>
	   /// 按着 order 结果得到的 所有 能被管理的 信息
	   /// </summary>
	   /// <returns></returns>
    public List<ABS_SystemItemData> getAllDataOfOrderBy() {
        List<ABS_OrderByItem> temOrderByItems = getOrderByList();
        //实际最后返回结果
        List<ABS_SystemItemData> resultItems = new List<ABS_SystemItemData>();

        List<ABS_OrderByItem> orderItems = new List<ABS_OrderByItem>();
        if (temOrderByItems.Count > 0) {
            orderItems = OrderByFunction.orderByOfNewData(temOrderByItems);
            temOrderByItems.Clear();
            for (int i = 0; i < orderItems.Count; i++) {
                resultItems.Add((ABS_SystemItemData)orderItems[i]);
            }
        } else {
            return getAllData();
        }
        return resultItems;
    }

    private List<ABS_OrderByItem> getOrderByList() {
        List<ABS_OrderByItem> items = new List<ABS_OrderByItem>();
        List<ABS_SystemItemData> datas = getAllData();
        for (int i = 0; i < datas.Count; i++) {
            if (datas[i] is ABS_OrderByItem) {
                items.Add((ABS_OrderByItem)datas[i]);
            }
        }
        return items;
    }



    public int size() {
        return datas.Count;
    }

    public string getBaseMessage() {
        string str = getBaseMessage(null);
        return str;
    }
    /// <summary>
    /// space is prefixed to each item line, so nested dumps can indent.
    /// </summary>
    public string getBaseMessage(string space) {
        StringBuffer sb = StringBuffer.getStringBufferOfGetMessage();
        sb.setSpace(space);
        sb.append("显示" + systemName + "信息");
        List<ABS_SystemItemData> allData = getAllDataOfOrderBy();
        // A mix of orderable and plain items yields a shorter sorted list; for example, 3
        // orderable out of 5 gives 3, not 5. In that case the full unsorted list is printed so
        // that no item goes missing.
        if (allData.Count != size()) {
            allData = getAllData();
        }
        int iRe = allData.Count;
        sb.append("共" + iRe + "个项");
        for (int i = 0; i < iRe; i++) {
            sb.append(space + "第" + i + "项的信息是" + allData[i].getMessage());
        }
        return sb.getMessage();
    }

    public string SystemName {
        get {
            return systemName;
        }
        set {
            systemName = value;
        }
    }

    public bool isContainsKey(string key) {
        return datas.ContainsKey(key);
    }
} 
