/*
 * Common envelope for server replies: a status code and message, with a success check against zero
 * and JSON encoding through LitJson.
 */
using UnityEngine;
using LitJson;

public class BaseProtocolContent
{
    public bool msgFlag =false ;
    
    /// <summary>
    /// Starts at -1, so an instance whose code was never set reads as failed.
    /// </summary>
    public int code = -1 ;//0 - success, other - failed.
    
    public string msg = "" ;

    /// <summary>
    /// True only for code 0. Any other value, including the default -1, counts as failure.
    /// </summary>
    public bool isSuccess()
    {
        return code == 0 ;
    }

    /// <summary>
    /// LitJson writes the public fields, so subclasses' data fields appear in the output. It is
    /// virtual so a subclass can replace it.
    /// </summary>
    public virtual string encode()
    {
        return JsonMapper.ToJson(this);
    }

}
