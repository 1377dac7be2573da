/// <summary>
/// 返回码 (ReturnData.getError_Code)，值取自 ReturnDataConstant
/// </summary>
public static class GzMessageCode
{
    public const int Shop_Buy_not_Enough = ReturnDataConstant.ERROR_CODE_BUY_ANI_NOT_ENOUGH_CURRENCY;//购买时货币不足
}
