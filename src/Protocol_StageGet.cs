/*
 * Stage reply with the battle level, its progress and a ranking, which default to 1, 1 and 9000.
 */
using UnityEngine;

public class Protocol_StageGet : BaseProtocolContent {
    public Protocol_Data_StageGet data;   
}

public class Protocol_Data_StageGet {
    public int battle_level = 1 ;
    public int battle_level_progress = 1;
    public int ranking = 9000;
}
