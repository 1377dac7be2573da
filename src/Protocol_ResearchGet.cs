/*
 * Research-tree reply with one integer per stat, such as attack, hp, offline revenue and the money
 * bonus.
 */
using UnityEngine;
using LitJson;

public class Protocol_ResearchGet : BaseProtocolContent
{

    public ProtocolData_ResearchGet data = new ProtocolData_ResearchGet();

}


public class ProtocolData_ResearchGet
{
    public int attack;
    public int hp;
    public int defense;
    public int strike;
    public int synthesis;
    public int retain;
    public int offlineRevenue;
    public int moneyup;
}
