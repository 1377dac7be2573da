/*
 * Withdrawal-record reply holding two lists, red-packet records and bonus records. Each entry has
 * an amount, a time, a source type and an order with a state and an id.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;



public class Protocol_RecordList : BaseProtocolContent
{

    /// <summary>
    /// Created with both lists empty, so either list can be read before any assignment.
    /// </summary>
    public ProtocolData_RecordList data = new ProtocolData_RecordList();
    
}

public class ProtocolData_RecordList
{
    public List<ProtocolData_RecordListItem> redpacketRecordList = new List<ProtocolData_RecordListItem>();
    public List<ProtocolData_RecordListItem> bonusRecordList = new List<ProtocolData_RecordListItem>();

    /// <summary>
    /// Dumps both lists to JSON through LitJson, including each nested order.
    /// </summary>
    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }
}

public class ProtocolData_RecordListItem
{
    public int change_num;
    public long create_time ;
    public int get_type;// 获得方式 0 现金红包 1红包余额
    public ProtocolData_RecordListOrderItem order ;
}

public class ProtocolData_RecordListOrderItem
{
    public int state ;
    public int id ;
}
