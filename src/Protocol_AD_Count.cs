/*
 * Reply holding one advert tally: a total count, a type and that type's count.
 */
using UnityEngine;

public class Protocol_AD_Count : BaseProtocolContent {
    public Protocol_Data_AD_Count data;    
}

public class Protocol_Data_AD_Count {
    public int adCount;// 总次数
    /// <summary>
    /// Selects which advert kind typeCount refers to.
    /// </summary>
    public int type;
    public int typeCount;//种类次数
}
