/*
 * Shared red-packet summary: animal counts, today's recommendation count, and income totals held
 * as doubles.
 */
using UnityEngine;
using LitJson;




public class Protocol_ShareRedInfo : BaseProtocolContent
{
    public Protocol_Data_ShareRedInfo data;


}
public class Protocol_Data_ShareRedInfo
{
    public int bonusHamster ;
    public double hamsterIncome;
    public double histroyIncome;
    public int readyHamster ;
    public int recommendNumToday ;
    public double yesterdayIncome ;

    /// <summary>
    /// Writes these six fields as JSON through LitJson, for display or logging.
    /// </summary>
    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }
}
