/*
 * Reply carrying a single countdown value for the shared red-packet timer.
 */
using UnityEngine;



public class Protocol_Bonuscountdown : BaseProtocolContent
{

    public Protocol_Data_Bonuscountdown data;



}

public class Protocol_Data_Bonuscountdown
{


    public int countdown;
}
