/*
 * Builds a sample hot-update version message from a list of config names and logs its JSON, or
 * parses JSON pasted into tempData and logs it re-encoded; a third flag logs TimeTools' timestamp.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TestJson : MonoBehaviour
{
    public List<string> defaultFiles = new List<string>() { "research_price_config"};
    public bool createEximaneJson;
    public string tempData;
    public bool reCreate;
    
    public bool testTimeStamp;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces the initializer and any inspector list with three fixed names, so edits to
        // defaultFiles only take effect after Start.
        defaultFiles.Clear();
        defaultFiles.Add("research_price_config");
        defaultFiles.Add("config_cash");
        defaultFiles.Add("bonus_config");
    }

    // Update is called once per frame
    void Update()
    {
        if (createEximaneJson)
        {
            createEximaneJson = false;
            createEximaneJsonLogic();
        }
        if (reCreate) {
            reCreate = false;
            reCreateLogic();
        }
        if (testTimeStamp) {
            testTimeStamp = false;
            Debug.Log(TimeTools.getTimeStamp());
        }
    }

    public void createEximaneJsonLogic()
    {
        Protocol_ExamineVer ex = new Protocol_ExamineVer();
        HotDownSystemDir downSystem = new HotDownSystemDir();
        for (int i = 0; i < defaultFiles.Count; ++i)
        {
            HotDownItemDir item = new HotDownItemDir();
            item.file_name = defaultFiles[i];
            item.edit = 1;
            downSystem.putData(item);
        }
        // The directory is logged alone first, then again embedded in the full protocol.
        Debug.Log(downSystem.encode());
        ex.hotDownData = downSystem;
        Debug.LogError(ex.encode());
    }
    public void reCreateLogic() {
        // Round-trips the text through LitJson into Protocol_ExamineVer, so the logged string
        // shows which fields survive the mapping.
        Debug.Log(JsonMapper.ToObject<Protocol_ExamineVer>(tempData).encode());
    }
}
