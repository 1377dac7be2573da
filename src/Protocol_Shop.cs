/*
 * Shop reply whose data holds an update time and the shop contents, both as strings.
 */
using UnityEngine;


public class Protocol_ShopGet : BaseProtocolContent
{

    public Protocol_Data_ShopGet data = new Protocol_Data_ShopGet();



}

public class Protocol_Data_ShopGet
{
    public string update_time;//更新时间
    public string user_shopcontent;//商品数据
}
