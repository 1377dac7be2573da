/*
 * Inspector flags trigger one-shot checks: parsing the times string as a DateTime, mapping a fixed
 * JSON object to a dictionary with LitJson, serializing an OpenInstallItem, and formatting
 * currencyValue through StringMath.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TestTime : MonoBehaviour
{
    public bool change;

    public string times = "2020-05-10";

    public bool testJson;
    public bool testJson2;
    public string currencyValue;
    public bool printCurrencyValue;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (change)
        {
            change = false;
            changeLogic();
        }

        if (testJson)
        {
            testJson = false;
            testJsonLogic();
        }
        if (testJson2)
        {
            testJson2 = false;
            testJson2Logic();
        }
        if (printCurrencyValue)
        {
            printCurrencyValue = false;
            Debug.LogError(StringMath.getShowString(currencyValue));
        }
    }

    public void changeLogic()
    {
        // Parsing follows the current culture; with no time part the time of day prints as
        // midnight.
        DateTime dt = DateTime.Parse(times);
        Debug.LogError(dt.ToLongDateString());
        Debug.LogError(dt.ToLongTimeString());
        
        Debug.LogError(dt.ToString());
    }

    public void testJsonLogic()
    {
        Dictionary<string, string> test1 = JsonMapper.ToObject<Dictionary<string, string>>("{ \"unity\":\"39\"}");
        string key = null;
        string value = null;
        // The loop keeps only the last key and value, so several keys would log just one pair and
        // an empty object would log ":".
        foreach (string sa in test1.Keys)
        {
            key = sa;
            value = test1[sa];
        }

        Debug.Log(key + ":" + value);
    }

    public void testJson2Logic()
    {
        Debug.LogError(JsonMapper.ToJson(new OpenInstallItem() {code = "123"}));
    }
}
