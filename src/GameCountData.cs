/*
 * Keeps one counter per CountType index from 0 to CT_END - 1 in a DefaultSystemOfMap. Each counter
 * is created at 0 and stored as a decimal string that every read parses back to int. Writers
 * differ in whether they report to the server: addCount, subCount and clearAllCount always call
 * SendProtocol_SetUserCurDayData, setCount only when sendProtocol is true, and subOne and setDatas
 * never do. setDatas overwrites every counter from a server map, zeroing any index the map lacks.
 * checkFirstLoginLogic treats CT_DEFAULT_LOGIN == 0 as a first login and then sets it to 1.
 */
using System.Collections.Generic;

public class GameCountData : Singleton<GameCountData>
{


    public DefaultSystemOfMap map = new DefaultSystemOfMap();


    public int curCreateDayEggCount;


    public GameCountData()
    {

        for (int i = 0; i < (int)CountType.CT_END; ++i)
        {
            map.putData(new KeyValue(i, 0));
        }
    }

    public void setCount(int type, int value, bool sendProtocol = false)
    {
        map.getKeyValueOfKey(type).value = value.ToString();
        if(sendProtocol == true) SendProtocolLogic.SendProtocol_SetUserCurDayData(type, value);
    }
    public void setCount(CountType type, int value, bool sendProtocol = false)
    {
        setCount((int)type, value, sendProtocol);
    }



    public void addCount(CountType type)
    {
        addCount((int)type);
    }


    public void addCount(int type)
    {
        int temp;
        // Reads the stored string, adds 1 and writes it back; the server receives the new total,
        // not the increment.
        temp = int.Parse(map.getKeyValueOfKey(type).value);
        temp += 1;
        map.getKeyValueOfKey(type).value = temp.ToString();
        SendProtocolLogic.SendProtocol_SetUserCurDayData(type, (int)temp);
    }

    public void subCount(CountType type,int subValue)
    {
        subCount((int)type, subValue);
    }
    public void subCount(int type, int subValue)
    {
        int temp;
        temp = int.Parse(map.getKeyValueOfKey(type).value);
        // Example: subValue 3 on a stored "5" leaves "2"; a result below zero is stored as it is.
        temp -= subValue;
        map.getKeyValueOfKey(type).value = temp.ToString();
        SendProtocolLogic.SendProtocol_SetUserCurDayData(type, (int)temp);
    }

    public bool isMax(CountType type, int maxValue)
    {
        return isMax((int)type, maxValue);
    }


    public bool isMax(int type, int maxValue)
    {
        KeyValue cur = map.getKeyValueOfKey(type);
        // A missing key counts as below any maximum.
        if (cur == null) return false;
        return int.Parse(cur.value) >= maxValue;
    }

    public int getCount(CountType ct,int diff = 0)
    {
        KeyValue cur = map.getKeyValueOfKey((int)ct);
        if (cur != null)
        {
            // diff is added to the stored value: with "4" stored and diff 1 the result is 5, and a
            // missing key returns diff alone.
            return int.Parse(cur.value) + diff; 
        }
        return diff;
    }


    public void subOne(CountType ct)
    {
        KeyValue cur = map.getKeyValueOfKey((int)ct);
        if (cur != null)
        {
            cur.value = (int.Parse(cur.value) - 1).ToString();
        }
    }

    /// <summary>
    /// 从服务器获取到的值，填充到当前次数结构中去
    /// </summary>
    /// <param name="servermap"></param>
    public void setDatas(Dictionary<string,int> servermap)
    {
        KeyValue kv;
        int jsonv = 0;
        for (int i = 0; i < (int)CountType.CT_END; ++i)
        {
            kv = map.getKeyValueOfKey(i);
            // Server keys are the counter index as a decimal string, e.g. "3" for index 3.
            if(servermap.ContainsKey(i.ToString()))
            {
                jsonv = servermap[i.ToString()];
                kv.setValue(jsonv);
            }
            else
            {
                kv.setValue(0);
            }

        }
    }

    public void clearCount(CountType ct)
    {
        clearAllCount(ct);
    }
    public void clearAllCount(CountType ct = CountType.CT_END)
    {
        KeyValue kv;
        for (int i = 0; i < (int)CountType.CT_END; ++i)
        {
            kv = map.getKeyValueOfKey(i);
            // The default CT_END matches every index, so all counters reset, with one request sent
            // for each; any other type resets only its own index.
            if (ct == CountType.CT_END || ct == (CountType)i)
            {
                kv.setValue(0);
                SendProtocolLogic.SendProtocol_SetUserCurDayData(i,0);

            }

        }
    }


    public bool isNoLogin()
    {
        return getCount(CountType.CT_DEFAULT_LOGIN) == 0;
    }


    /// <summary>
    /// 首次登录
    /// </summary>
    public void checkFirstLoginLogic()
    {
        if(isNoLogin())
        {
            // On a first login the lucky count is set to 3 and, through setLogin, the login marker
            // is set to 1; both are reported to the server.
            setCount(CountType.CT_LUCKY_CUR_COUNT, 3, true);

            setLogin();

        }
    }


    public void setLogin()
    {
        setCount(CountType.CT_DEFAULT_LOGIN, 1, true);
    }



}
