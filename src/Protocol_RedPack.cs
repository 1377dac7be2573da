/*
 * Withdrawal order reply: an order id string and its state number.
 */
using UnityEngine;


public class Protocol_GetMoeny : BaseProtocolContent
{

    public Protocol_GetMoenyData data;



}

public class Protocol_GetMoenyData
{
    public string orderId ;
    public int state;

}
