/*
 * Reply envelope whose data is a loose string-keyed map instead of a typed object.
 */
using System.Collections.Generic;
using UnityEngine;


public class ProtocolOfMap:BaseProtocolContent {

    /// <summary>
    /// Values are plain objects, so callers must cast each one to the type they expect.
    /// </summary>
    public Dictionary<string, object> data;

}
