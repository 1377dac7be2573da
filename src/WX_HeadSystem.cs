/*
 * Keyed store of avatar entries by path. putData ignores any item that is not a WX_HeadItem, and
 * getWXItemOfKey returns null for an unknown path.
 */
using UnityEngine;



public class WX_HeadSystem : ABS_SystemOfMap {



    public override void putData(ABS_SystemItemData data) {
        if (data is WX_HeadItem) {
            abs_putData(data);
        }
    }

    public WX_HeadItem getWXItemOfKey(string path) {
        return (WX_HeadItem)getItemOfKey(path);
    }

    public void addNeedDownload(string path) {
        if (isContainsKey(path)) {
        
        }
    }
}
