/*
 * Base for one currency balance, keyed by its CurrencyType. coin_unit_type 0 marks an int-backed
 * balance and 1 a string-backed one. Each subclass overrides only its own half, and the other half
 * falls back to these defaults, which report an error through GzBaseDebug.ThrowError and then
 * return a zero-like value.
 */
using UnityEngine;

public abstract class ABS_CurrencyItem : ABS_SystemItemDataOfLong
{
    public CurrencyType currency_type = CurrencyType.Coin;
    public int coin_unit_type;
    public string currency_name = "";

    public long getKey()
    {
        return (int)currency_type;
    }
    public virtual string getMessage()
    {
        return LitJson.JsonMapper.ToJson(this);
    }

    /// <summary>
    /// Int overload; string-backed items keep this default.
    /// </summary>
    public virtual void add(int value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
    }
    public virtual void sub(int value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
    }
    public virtual void add(string value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
    }
    public virtual void sub(string value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
    }

    public virtual bool isBig(int value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
        return false;
    }
    public virtual bool isBig(string value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
        return false;
    }
    public virtual int getValueOfInt()
    {
        GzBaseDebug.ThrowError("未实现 出错");
        return 0;
    }
    public virtual string getValueOfString()
    {
        GzBaseDebug.ThrowError("未实现 出错");
        return "0";
    }
    public virtual string getValueOfShowString()
    {
        GzBaseDebug.ThrowError("未实现 出错");
        return "0";
    }
    public virtual string getValueOfProtocol()
    {
        GzBaseDebug.ThrowError("未实现 出错");
        return "0";
    }
    public virtual void setValue(string value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
    }
    public virtual void setValue(int value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
    }

    public virtual void setValueOfIgnoreCurrencyType(string value)
    {
        GzBaseDebug.ThrowError("未实现 出错");
    }
    public virtual string getValueOfIgnoreCurrencyType()
    {
        // Chooses the accessor by coin_unit_type, so the matching subclass override supplies the
        // value.
        if (coin_unit_type == 0)
        {
            return getValueOfInt() + "";
        }
        else
        {
            return getValueOfString();
        }
    }
    public string getValueOfRMB()
    {
       // Treats the int value as fen before formatting; string-backed items reach the error
       // default.
       return GzUnityTools.GetRMBOfFen(getValueOfInt());
    }
}
