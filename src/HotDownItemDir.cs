/*
 * Server directory entry naming a hot-update file and its edit version, matched to local records
 * by file_name.
 */
using UnityEngine;

using LitJson;

//网路目录的结点
public class HotDownItemDir :ABS_SystemItemData{

    public HotDownItemDir()
    {
    }

    public string file_name;
    public int edit;


    public string encode()
    {
        return JsonMapper.ToJson(this);
    }



    public string getKey()
    {
        return file_name;
    }


    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }


    //获取拷贝并设置状态
    public HotDownItem getCopyOfHotDownItem(int _sta = 0)
    {

        // Matching field names carry file_name and edit over to a new HotDownItem, and content
        // stays unset.
        HotDownItem hdi = JsonMapper.ToObject<HotDownItem>(encode());
        hdi.setSta(_sta);
        return hdi;
    }


}
