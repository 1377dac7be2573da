/*
 * Holds two lists of AD_To_Server_Param records shared through the singleton: addInit appends each
 * newly created ad parameter to noLookList, getLastNoLook returns the newest of them, and
 * getMessage prints the keys of both lists.
 */
using System.Collections.Generic;

public class AD_To_Server_Manager : Singleton<AD_To_Server_Manager>
{
    public void addLook(AD_To_Server_Param item)
    {

    }

    public void addInit(AD_To_Server_Param item)
    {

        noLookList.Add(item);
    }



    public List<AD_To_Server_Param> noLookList = new List<AD_To_Server_Param>();
    public List<AD_To_Server_Param> lookList = new List<AD_To_Server_Param>();

    /// <summary>
    /// Returns the newest entry, or null while nothing has been added yet.
    /// </summary>
    public AD_To_Server_Param getLastNoLook()
    {
        if (noLookList.Count > 0)
        {
            return noLookList[noLookList.Count-1];
        }

        return null;
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("一共生成过"+ noLookList.Count+"次");
        // Indices in the summary start at 0.
        for (int i = 0; i < noLookList.Count; i++)
        {
            sb.append("第"+i+"个是"+noLookList[i].key);
        }

        sb.append("一共看过"+ lookList.Count);
        for (int i = 0; i < lookList.Count; i++)
        {
            sb.append("第" + i + "个是" + lookList[i].key);
        }
        return sb.getMessage();
    }
}
