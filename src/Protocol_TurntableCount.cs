/*
 * Reply with the same three advert counts as Protocol_AD_Count, under a type of its own.
 */
using UnityEngine;

public class Protocol_TurntableCount : BaseProtocolContent {
    public Protocol_Data_TurntableCount data;    
}

public class Protocol_Data_TurntableCount {
    public int adCount;// 总次数
    public int type;
    public int typeCount;//种类次数
}
