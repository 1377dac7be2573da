/*
 * List-backed collection base: items keep their order, keys may repeat, and key lookups scan the
 * list. abs_putData keeps ABS_OrderByItem entries ascending by getIndex and appends all other
 * items; subclasses implement putData. getItemOfIndex counts positions from startIndex, while
 * removal by index uses raw list positions. Listing and the getBaseMessage dump work as in the
 * keyed version.
 */
using System.Collections.Generic;
using UnityEngine;

	/// <summary>
	/// abs系统vector.
	/// </summary>
public abstract class ABS_SystemOfVector  : ABS_SystemOfGroup{
	/// <summary>
	/// First valid index for getItemOfIndex. It defaults to 0, and only the second constructor sets
	/// it.
	/// </summary>
	private  int  startIndex ;


	private List<ABS_SystemItemData> datas =
			new List<ABS_SystemItemData>();

	protected string systemName;
	public ABS_SystemOfVector() {
	}

	//开始添加指示
        public ABS_SystemOfVector(int _startIndex) {
            this.startIndex = _startIndex;
	}
	public string SystemName {
		get {
			return systemName;
		}
		set {
			this.systemName = value;
		}
	}
    
	/// <summary>
	/// Puts the data of no orderby.
	/// </summary>
	/// <returns>The data of no orderby.</returns>
    protected void abs_putData(ABS_SystemItemData data){
        // A null item is logged and not stored.
        if (data == null) {
            UnityEngine.Debug.LogError("添加目标时,目标为空,退出");
            return;
        }
         
        // Inserts before the first stored item with a larger getIndex, so equal indexes keep
        // arrival order. For example, indexes 1, 3, 3, 5 plus a new 3 give 1, 3, 3, 3, 5. If
        // nothing is larger, the item goes at the end.
        if (data is ABS_OrderByItem) {
            bool isAdd = false;
            for (int i = 0; i < datas.Count; i++) {
                // Only stored orderable items are compared; other stored items are passed over.
                if (datas[i] is ABS_OrderByItem && ((ABS_OrderByItem)datas[i]).getIndex() > ((ABS_OrderByItem)data).getIndex()) {
                    datas.Insert(i, data);
                    isAdd = true;
                    break;
                }
            }
            if (!isAdd) {
                datas.Add(data);
            }
            return;
        } else {
            datas.Add(data);
        }
    }

	public abstract void putData(ABS_SystemItemData data);
	
	/// <summary>
	/// Removes the index of the data of.
	/// </summary>
	/// <returns>The data of remove index.</returns>
	/// <param name="index">Index.</param>
	public virtual ABS_SystemItemData removeOfIndex(int index){
		return removeOfIndexLogic(index);
	}

	/// <summary>
	/// index is a raw list position and is not shifted by startIndex. An index outside 0 to Count
	/// minus 1 removes nothing and returns null.
	/// </summary>
	protected ABS_SystemItemData removeOfIndexLogic(int index) {
		ABS_SystemItemData removeData = null;
		if (datas.Count > index && index >= 0) {
			removeData = datas[index];

			datas.RemoveAt(index);
		} 
		return removeData;
	}

	/// <summary>
	/// Removes the data of noId.
	/// </summary>
	/// <param name="item">Item.</param>
	public virtual void remove(ABS_SystemItemData item){
			// Uses List.Remove, so only the first element equal to item is removed.
			datas.Remove(item);
	}


	public virtual ABS_SystemItemData removeOfKey(string  key){
		return removeOfKeyLogic(key);
	}

    /// <summary>
    /// Converts the int key to its string form, so 12 matches the key "12".
    /// </summary>
    public virtual ABS_SystemItemData removeOfKey(int key) {
        return removeOfKey(key.ToString());
    }

    /// <summary>
    /// The returned item is found by getItemOfKey. The loop then removes that same item,
    /// scanning from the end. If no key matches, nothing changes and the method returns null.
    /// </summary>
    protected ABS_SystemItemData removeOfKeyLogic(string key) {
		ABS_SystemItemData itemData = getItemOfKey(key);

		for (int i = datas.Count - 1; i >= 0; i--) {
			if (object.ReferenceEquals(datas[i], itemData)) {
				datas.RemoveAt(i);
                break;
			}
		}
		return itemData;
	}



    /// <summary>
    /// Gets the Item of index.
    /// </summary>
    /// <returns>The Item of index.</returns>
    /// <param name="_index">Index.</param>
    protected ABS_SystemItemData getItemOfIndex(int _index) {
        // Maps the caller's index onto the list by subtracting startIndex. For example, with
        // startIndex 1 and four items, indexes 1 to 4 return datas[0] to datas[3], and 0 or 5
        // returns null.
        if (_index >= startIndex && _index < datas.Count + startIndex) {
            return datas[_index - startIndex];
        }
        return null;
    }

    protected ABS_SystemItemData getItemOfKey(int  key) {
        return getItemOfKey(key.ToString());
    }

    /// <summary>
    /// Returns the first item whose key equals the argument, or null if none does.
    /// </summary>
    protected ABS_SystemItemData getItemOfKey(string key) {
        for (int i = 0; i < datas.Count; i++) {
            ABS_SystemItemData item = datas[i];
            string k = item.getKey();
            if (k == null) {
                UnityEngine.Debug.LogError(item.getMessage()+":key = null");
                continue;
            }
            if (k.Equals(key)) {
                return datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Collects every item with an equal key in list order, because keys may repeat here.
    /// </summary>
    protected List<ABS_SystemItemData> getItemsOfKey(string  key) {
        List<ABS_SystemItemData> items = new List<ABS_SystemItemData>();
        for (int i = 0; i < datas.Count; i++) {

            if (datas[i].getKey().Equals(key)) {
                items.Add(datas[i]);
            }
        }
        return items;
    }

    /// <summary>
    /// Membership is decided by key equality, not by reference, so a different object with the same
    /// key counts as contained.
    /// </summary>
    public bool isContain(ABS_SystemItemData item) {
        for (int i = 0; i < datas.Count; i++) {
            if (datas[i].getKey().Equals(item.getKey())) {
                return true;
            }
        }
        return false;
    }

    public override void clear() {
        datas.Clear();
    }

    /// <summary>
    /// Returns the live list rather than a copy, so changes the caller makes alter this collection
    /// directly.
    /// </summary>
    public override List<ABS_SystemItemData> getAllData() {
        return datas;
    }
		
	/// <summary>
	/// 按着 order 结果得到的 所有 能被管理的 信息
	/// </summary>
	/// <returns></returns>
    public List<ABS_SystemItemData> getAllDataOfOrderBy() {
        // Same rule as the keyed version: only ABS_OrderByItem entries are sorted and returned,
        // and if none exist the live list is returned.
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
        // This local shadows the field, and it holds the same list that getAllData returns.
        List<ABS_SystemItemData> datas = getAllData();
		for(int i = 0;i < datas.Count;i ++) {
            if(datas[i] is ABS_OrderByItem) {
				items.Add((ABS_OrderByItem)datas[i]);
			}
		}
		return items;
	}


	public virtual int size() {
		return datas.Count;
	}

    public virtual string getBaseMessage() {
        string str = getBaseMessage(null);
        return str;
    }
    public virtual string getBaseMessage(string space) {
        StringBuffer sb = StringBuffer.getStringBufferOfGetMessage();
        sb.setSpace(space);
        sb.append("显示" + systemName + "信息");
        List<ABS_SystemItemData> allData = getAllDataOfOrderBy();
        // If the sorted list is shorter than size, some items are not orderable, so the dump falls
        // back to the full list in stored order.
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
}
