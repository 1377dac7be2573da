/// <summary>
/// 登录方式，保存在 GS_LoginData.loginType
/// </summary>
public static class LoginType
{
    public const int LT_WX = GameConstant.LT_WX;//微信登录
    public const int LT_MOBILE = GameConstant.LT_PHONE;//手机登录
    public const int MOBILE_HISTORY_LOGIN = GameConstant.LT_TOURIST;//游客登录 (协议 3)
}
