/*
 * Reply for the sign-in red-packet claim, carrying only a sign flag.
 */
using UnityEngine;



public class Protocol_QianDao : BaseProtocolContent
{

    public Protocol_Data_Qiandao data;



}

public class Protocol_Data_Qiandao
{


    public int signFlag;
}
