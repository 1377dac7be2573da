/*
 * Reply listing advert tallies, one entry per advert type, each with that type's count and the
 * total.
 */
using System.Collections.Generic;
using UnityEngine;

public class Protocol_GetADCount : BaseProtocolContent {
    /// <summary>
    /// Starts as an empty list, so callers can iterate it without a null check before assignment.
    /// </summary>
    public List<Protocol_Data_GetADCount> data = new List<Protocol_Data_GetADCount>() ;
}

public class Protocol_Data_GetADCount {
    public int adCount;
    public int type;
    public int typeCount;
}
