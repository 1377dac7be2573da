/// <summary>
/// 提现档位是否首次 (表 config_cash 第 3 列，0 为普通)
/// </summary>
public enum PickFirst
{
    PF_FIRST = 1,//首次提现
}
