/*
 * Base for systems whose items may themselves be groups. Subclasses supply getAllData.
 * clearAllDataOfGroup clears each direct child that is a group but leaves this group's own items
 * in place. getAllDataOfSubItem flattens nested groups depth first into a new list of leaf items.
 */
using System.Collections.Generic;

public class ABS_SystemOfGroup : ABS_BaseSystemOfGroup {
    //清除 管理器管理的所有可以管理的组
    public void clearAllDataOfGroup() {
        List<ABS_SystemItemData> alls = getAllData();
        for (int i = 0; i < alls.Count; i++) {
            if (alls[i] is ABS_BaseSystemOfGroup) {
                ((ABS_BaseSystemOfGroup)alls[i]).clear();
            } else {
                continue;
            }
        }
    }

    /// <summary>
    /// The base version returns null, so both walking methods need a subclass that overrides this
    /// and returns a list.
    /// </summary>
    public virtual  List<ABS_SystemItemData> getAllData() {
        return null;
    }


    public override void clear() {
        
    }

    //获得所有的子项
    public List<ABS_SystemItemData> getAllDataOfSubItem() {
        List<ABS_SystemItemData> allData = new List<ABS_SystemItemData>();
        List<ABS_SystemItemData> temp = getAllData();
        ABS_SystemItemData itemTemp;
        List<ABS_SystemItemData> subList;
        for (int i = 0; i < temp.Count; i++) {
            itemTemp = temp[i];
            // A nested group contributes its leaves rather than itself. For example, A, group(B,
            // C), D flattens to A, B, C, D.
            if (itemTemp is ABS_SystemOfGroup) {
                subList = ((ABS_SystemOfGroup)itemTemp).getAllDataOfSubItem();
                for (int j = 0; j < subList.Count; j++) {
                    allData.Add(subList[j]);
                }
            } else {
                allData.Add(itemTemp);
            }
        }
        return allData;
    }
}
