/*
 * Pairs a long key with a string value, converting numbers and bools to text on construction and
 * parsing them back in the typed getters. A GameObject can be held instead, leaving value null.
 * The key is set only by the constructors.
 */
using UnityEngine;

/// <summary>
/// Key value of long.
/// </summary>
public class KeyValueOfLong : ABS_SystemItemDataOfLong
{
    long key;
    string value;

    GameObject objectValue;



    #region  &&&
    public long getKey()
    {
        return key;
    }
    /// <summary>
    /// Same counting as KeyValue: null becomes 1; otherwise the parsed int plus one is written
    /// back.
    /// </summary>
    public void addValueOfInt()
    {
        if (value == null)
        {
            value = "1";
            return;
        }
        setValue(1 + getValueOfInt());
    }



    #endregion

    public string getMessage()
    {
        return key + ":" + value;
    }


    /// <summary>
    /// long 且 int 型
    /// </summary>
    /// <param name="_key"></param>
    /// <param name="_value"></param>
    public KeyValueOfLong(int _key, int _value)
    {
        key = _key;
        value = _value.ToString();
    }
    public KeyValueOfLong(int _key, string _value)
    {
        key = _key;
        value = _value;
    }
    public KeyValueOfLong(long _key, long _value)
    {
        key = _key;
        value = _value.ToString();
    }

    public KeyValueOfLong(int _key, bool _value)
    {
        key = _key;
        setValue(_value);
    }
    public KeyValueOfLong(string _key, string _value)
    {
        // The string key is parsed with long.Parse, which throws FormatException on text that is
        // not a whole number.
        key = long.Parse(_key);
        value = _value;
    }

    public KeyValueOfLong(long _key, GameObject _value)
    {
        key = _key;
        objectValue = _value;
    }
    #region  long int

    public string getValue()
    {
        return value;
    }
    public bool getValueOfBool()
    {
        return bool.Parse(value);
    }
    public long getValueOfLong()
    {
        return long.Parse(value);
    }
    public int getValueOfInt()
    {
        return int.Parse(value);
    }

    public GameObject getValueOfGameObject()
    {
        return objectValue;
    }

    public void setValue(bool _value)
    {
        value = _value.ToString();
    }
    public void setValue(int _value)
    {
        value = _value.ToString();
    }
    #endregion
}
