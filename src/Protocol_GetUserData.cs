/*
 * Combined user-data reply whose parts are each rewrapped as a separate protocol entry.
 * getAllCreateHttpParamList pairs the currency, research, animal-column and shop parts with the id
 * of their own query, so each is passed on under the same id its standalone request uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class Protocol_GetUserData : BaseProtocolContent
{

    public Protocol_Data_GetUserData data;

    // 获得本协议提供的所有数据的协议实例。
    public List<CreateHttpParam> getAllCreateHttpParamList()
    {
        // Order is fixed at currency, research, animal column, then shop. data must be non-null or
        // this throws. The sign-in fields are not included.
        return new List<CreateHttpParam>()
               {
                     CreateHttpParam.getCopy(ProtocolConstant.PID_CURRENCY_GET, data.userCoinModel),//coingets
                     CreateHttpParam.getCopy(ProtocolConstant.PID_RESEARCH_GET, data.userGraduateModel),//graduateget
                     CreateHttpParam.getCopy(ProtocolConstant.PID_ANIMAL_COLUMN_GET, data.userHamsterList),//  host/petGets
                     CreateHttpParam.getCopy(ProtocolConstant.PID_SHOP_GET, data.userShop) //shopget
               };
    }

}

public class Protocol_Data_GetUserData
{
    public int signCount;//签到第几天
    public Protocol_CurrencyGet userCoinModel;//	json	金币信息
    public Protocol_ResearchGet userGraduateModel;//	json	技能信息
    public  Protocol_AnimalColumnGet userHamsterList;// json	仓鼠信息
    public Protocol_ShopGet userShop;//	json	商品信息
    public int signCountMax;
    public int signFlag;
}
