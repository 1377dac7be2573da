/*
 * Groups the event items registered by one owner so they can be removed together: addEvent creates
 * a GzEventItem, stores it here and in GzEventManager, and onDestroy removes each stored item from
 * the manager before clearing this group.
 */
using System;
using UnityEngine;
[System.Serializable]
public class GzEventSystem : ABS_SystemOfVectorOfLongT<GzEventItem>, ABS_SystemItemDataOfLong
{
    /// <summary>
    /// Stays -1 when the parameterless constructor is used.
    /// </summary>
    public int eventSystemKey = -1;
    public GzEventSystem()//事件项    
    {
    }
    public GzEventSystem(int key)//事件项    
    {
        eventSystemKey = key;

    }
    public GzEventSystem(GzEventSystemType key)//事件项    
    {
        eventSystemKey = (int)key;
    }
    public long getKey()
    {
        return eventSystemKey;
    }
    public string getMessage()
    {
        return getBaseMessage();
    }
    //这个方法会使GzEventManager中cachelist项加1，要记得在自己类的OnDestory中调用GzEventManager.Instance().eventSystem.onDestroy();
    public void addEvent(int key, GzEventInterface interfaceItem)
    {
        GzEventItem item = new GzEventItem(key);
        item.interfaceItem = interfaceItem;
        this.putData(item);
        GzEventManager.Instance().putData(item);


    }
    /*
     * 移除系统所有事件
     * */
    public void onDestroy()
    {
        for (int i = 0; i < this.size(); i++)
        {
            GzEventManager.Instance().removeEventItem(this.getItemOfIndex(i));
        }
        this.clear();
    }
}
