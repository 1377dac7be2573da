/*
 * Currency reply: coins as a string, plus silver, match coins, diamonds and red packets as
 * integers.
 */
using UnityEngine;

public class Protocol_CurrencyGet : BaseProtocolContent {
    public Protocol_Data_CurrencyGet data;    
}

public class Protocol_Data_CurrencyGet {
    /// <summary>
    /// Held as text, not int, so it must be parsed before any arithmetic.
    /// </summary>
    public string coinStr = "8000";
    public int bouns;// means sliver
    public int matchCoin;
    public int diamond = 100;
    public int redpacket;
}
