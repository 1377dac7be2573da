/*
 * Base for outgoing request payloads, turned into JSON by LitJson from the public fields its
 * subclasses declare.
 */
using UnityEngine;
using LitJson;

public class BaseSendProtocolData
{



    /// <summary>
    /// It declares no fields itself, so only what subclasses add gets written.
    /// </summary>
    public virtual string encode()
    {
        return JsonMapper.ToJson(this);
    }

}
