/*
 * Fund reply holding today's, yesterday's, total, user and virtual counts, all integers.
 */
using UnityEngine;
using LitJson;

public class Protocol_ThousandFund : BaseProtocolContent
{
    /// <summary>
    /// Created non-null, so its fields read as zero before any assignment.
    /// </summary>
    public ProtocolData_ThousandFund data = new ProtocolData_ThousandFund();
   
}


public class ProtocolData_ThousandFund
{
    public int todayNum ;
    public int totalNum ;
    public int userNum ;
    public int virNum ;
    public int yesdayNum ;
}
