/// <summary>
/// Routes numbered events to listeners. GzEventItem binds one event number to one GzEventInterface.
/// GzEventManager, created on the first Instance() call, holds five GzEventSystem collections and
/// files each item into the one whose key equals the event number divided by PROTOCOL_TYPE_VALUE,
/// or else into the default one. Triggering scans that same system and calls every item with a
/// matching number, so registration and triggering must pick the same system. GzEventParam carries
/// an event's arguments.
/// </summary>
[System.Serializable]
public class GzEventItem : ABS_SystemItemDataOfLong
{
    /**
     * 事件类型
     * */
    public int event_type;

    public GzEventInterface interfaceItem;

    public GzEventItem(int key)
    {
        this.event_type = key;
    }

    public long getKey()
    {
        return event_type;
    }

    public string getMessage()
    {
        return "事件" + this.event_type;
    }

    /// <summary>
    /// A null listener makes this a no-op; the listener also receives the event number, so one
    /// listener can serve several events.
    /// </summary>
    public void triggerEvent(GzEventParam param = null)
    {
        if (this.interfaceItem != null)
        {
            this.interfaceItem.gzEventListener(this.event_type, param);
        }
    }

    /// <summary>
    /// Uses the same grouping as GzEventManager.getKeyType, e.g. 32001 gives 3.
    /// </summary>
    public int getKeyType()
    {
        return this.event_type / GzEventConstant.PROTOCOL_TYPE_VALUE;
    }
}

public class GzEventManager : ABS_SystemOfVectorOfLongT<GzEventSystem>
{
    static GzEventManager instance;

    public static GzEventManager Instance()
    {
        if (instance == null)
        {
            instance = new GzEventManager();
        }
        return instance;
    }

    GzEventManager()
    {
        // Construction fills in the five systems, so they exist before any item is registered; the
        // constructor is private, which leaves Instance() as the only way in.
        this.init();
    }

    public void init()
    {
        GzEventSystem system = new GzEventSystem(GzEventSystemType.ST_DEFAULT);
        this.putData(system);

        system = new GzEventSystem(GzEventSystemType.ST_REFRESH);
        this.putData(system);

        system = new GzEventSystem(GzEventSystemType.ST_LOGIC);
        this.putData(system);

        system = new GzEventSystem(GzEventSystemType.ST_CHANGE_VAR_DATA);
        this.putData(system);

        system = new GzEventSystem(GzEventSystemType.ST_PROTOCOL);
        this.putData(system);
    }

    public GzEventSystem getDefaultSystem()
    {
        return this.getItemOfKey(0);
    }

    public bool putData(GzEventItem item)
    {
        // Picks the system by event number, e.g. 21001 goes to the system under key 2 or, if there
        // is none, to the default one.
        return this.getEventSystemOfKey(item.getKey()).putData(item);
    }

    public bool putDataOfDefault(GzEventItem item)
    {
        return this.getDefaultSystem().putData(item);
    }

    /// <summary>
    /// Items for a system type that has no system are dropped without notice.
    /// </summary>
    public void putData(GzEventItem item, GzEventSystemType systemKey)
    {
        GzEventSystem system = this.getItemOfKey((int)systemKey);
        if (system != null)
        {
            system.putData(item);
        }
    }

    public void triggerEventOfSystem(GzEventSystemType systemKey, int key, GzEventParam param = null)
    {
        // A missing system leaves this null; the resulting exception is caught and logged inside
        // triggerEvent.
        GzEventSystem system = this.getItemOfKey((int)systemKey);
        this.triggerEvent(system, key, param);
    }

    public int getKeyType(long key)
    {
        return (int)(key / GzEventConstant.PROTOCOL_TYPE_VALUE);
    }

    public GzEventSystem getEventSystemOfKeyType(GzEventSystemType keyType)
    {
        GzEventSystem system = this.getItemOfKey((int)keyType);
        if (system == null)
        {
            system = this.getDefaultSystem();
        }
        return system;
    }

    public GzEventSystem getEventSystemOfKey(long key)
    {
        int keyType = this.getKeyType(key);
        GzEventSystem system = this.getItemOfKey(keyType);
        if (system == null)
        {
            system = this.getDefaultSystem();
        }
        return system;
    }

    public void triggerEvent(int key, GzEventParam param = null)
    {
        GzEventSystem system = this.getEventSystemOfKey(key);
        this.triggerEvent(system, key, param);
    }

    public void triggerEventOfDefaultSystem(int key, GzEventParam param = null)
    {
        this.triggerEvent(this.getDefaultSystem(), key, param);
    }

    void triggerEvent(GzEventSystem eventSystem, int key, GzEventParam param = null)
    {
        try
        {
            // Every item whose key equals the event fires, in stored order. An exception from one
            // listener ends the loop and is only logged, so later listeners for that event are
            // skipped.
            for (int i = 0; i < eventSystem.datas.Count; i++)
            {
                if (eventSystem.datas[i].getKey() == key)
                {
                    eventSystem.datas[i].triggerEvent(param);
                }
            }
        } catch (System.Exception e)
        {
            UnityEngine.Debug.LogException(e);
        }
    }

    public void triggerError(GzEventParam param)
    {
        this.triggerEvent(GzEventConstant.E_LOGIC_ERROR, param);
    }

    public bool isNotShowEvent(int key)
    {
        if (key == GzEventConstant.E_STA_UPDATE_LOADING)
        {
            return true;
        }

        if (key == GzEventConstant.E_REFRESH_CURRENCY_COIN)
        {
            return true;
        }
        return false;
    }

    public void removeEventItem(GzEventItem ei)
    {
        // Removes the item from every system, because an item placed with an explicit system type
        // may not sit where its number would route it.
        for (int j = 0; j < this.size(); j++)
        {
            this.getItemOfIndex(j).remove(ei);
        }
    }
}

public class GzEventParam
{
    public object objParam;

    public object secondParam;

    public int taskType;

    public int taskParam;

    public int task_id;

    public int coin_get_type;

    public int consumeCat = 0;

    public bool updateGoldToProtocol = true;

    public int errorType;

    public int map_id;

    public GzEventParam(object value = null, object secondValue = null)
    {
        this.objParam = value;
        this.secondParam = secondValue;
    }

    public static GzEventParam GetParam(object value = null, object secondValue = null)
    {
        return new GzEventParam(value, secondValue);
    }

    public static GzEventParam GetTaskParam(int type, int taskParam = 0)
    {
        return new GzEventParam()
        {
            taskType = type,
            taskParam = taskParam
        };
    }

    public static GzEventParam GetErrorParam(int errorType, object errorValue)
    {
        // The error value is stored as objParam, next to errorType.
        return new GzEventParam(errorValue, null)
        {
            errorType = errorType
        };
    }

    public int getParamOfInt()
    {
        // Unboxing needs objParam to hold exactly an int: a boxed long or short throws
        // InvalidCastException, and null throws NullReferenceException.
        return (int)this.objParam;
    }

    public string getParamOfString()
    {
        // A null objParam returns null; any non-string value throws InvalidCastException.
        return (string)this.objParam;
    }

    public bool getParamOfBool()
    {
        return (bool)this.objParam;
    }
}
