/*
 * Pairs a string key with a string value, converting numbers and bools to text on construction and
 * parsing them back in the typed getters. A GameObject can be held instead through the GameObject
 * constructors, which leave value null. getMessage prints key and value joined by a colon.
 */
using UnityEngine;

/// <summary>
/// Key value.
/// </summary>
public class KeyValue : ABS_SystemItemData
{
    public string key;
    public string value;
    private GameObject objectValue;

    public string getKey()
    {
        return key;
    }
    /// <summary>
    /// A null value starts counting at 1; otherwise the text is parsed and incremented, so "4"
    /// becomes "5". A non-numeric value makes int.Parse throw FormatException.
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



    public string getMessage()
    {
        return key + ":" + value;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="KeyValue"/> class.
    /// </summary>
    public KeyValue()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="KeyValue"/> class.
    /// </summary>
    public KeyValue(int _key, int _value)
    {
        // Numeric keys become decimal strings, so the int lookup overloads elsewhere call ToString
        // to match them.
        key = _key.ToString();
        value = _value.ToString();
    }
    public KeyValue(int _key, string _value)
    {
        key = _key.ToString();
        value = _value;
    }
    public KeyValue(long _key, long _value)
    {
        key = _key.ToString();
        value = _value.ToString();
    }
    public KeyValue(long _key, int _value)
    {
        key = _key.ToString();
        value = _value.ToString();
    }

    public KeyValue(int _key, bool _value)
    {
        key = _key.ToString();
        // Stored as True or False, text that bool.Parse reads back.
        setValue(_value);
    }
    public KeyValue(int _key, GameObject _value)
    {
        key = _key.ToString();
        objectValue = _value;
    }
    public KeyValue(string _key, string _value)
    {
        key = _key;
        value = _value;
    }

    public KeyValue(string _key, GameObject _value)
    {
        key = _key;
        objectValue = _value;
    }
  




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
    public float getValueOfFloat()
    {
        // InvariantCulture makes a dot the decimal separator whatever the device culture is, so
        // 1.5 parses the same everywhere.
        return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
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

}
