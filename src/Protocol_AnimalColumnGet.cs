/*
 * Reply carrying a user's animal column as a string, along with the highest level reached.
 */
using UnityEngine;

public class Protocol_AnimalColumnGet : BaseProtocolContent {
    public Protocol_Data_AnimalColumnGet data;    
}

public class Protocol_Data_AnimalColumnGet {
    public string user_content;
    /// <summary>
    /// Starts at 1 when not set.
    /// </summary>
    public int maxlev = 1;
}
