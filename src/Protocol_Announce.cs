/*
 * Announcement reply whose data is a list of AnnounceItem entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class Protocol_Announce : BaseProtocolContent {
    /// <summary>
    /// Starts as an empty list, so iterating it works before anything assigns it.
    /// </summary>
    public List<AnnounceItem> data = new List<AnnounceItem>() ;
}

public class Protocol_Data_Announce {
    public List<AnnounceItem> list;
}
