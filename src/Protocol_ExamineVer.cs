/*
 * Configuration reply with a server version string, an automatic-ad switch, a box count and
 * hot-download data.
 */
using UnityEngine;
using LitJson;


public class Protocol_ExamineVer 
{
    public string ServerEditor = "1.01";
    public bool GoldAutoAD = true;

    public int luckyBoxCount = 3;

    public HotDownSystemDir hotDownData ;

    /// <summary>
    /// Unlike the reply envelopes, it has no code or msg, so encode writes only these fields.
    /// </summary>
    public virtual string encode()
    {
        return JsonMapper.ToJson(this);
    }

}
