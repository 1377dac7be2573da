/// <summary>
/// 登录与头像下载的事件键 (GameServerData)
/// </summary>
public static class EventKeyConstant
{
    public const int EVENT_LOGIN_SUCCESS = GzEventConstant.E_SERVER_LOGIN_SUCCESS;//登录成功
    public const int EVENT_CONFIG_FILEOVER = 10030;//配置文件加载结束
    public const int EVENT_HTTP_IMG_MARK = GzEventConstant.E_LOGIC_DOWNLOAD_HEAD_IMG;//自己的头像下载完成 参数为 Texture2D
    public const int EVENT_HTTP_IMG_SUCCESS = GzEventConstant.E_LOGIC_DOWNLOAD_OTHER_HEAD_IMG;//其他头像下载完成 参数为 {路径, Texture2D}
    public const int EVENT_HTTP_IMG_FAIL = GzEventConstant.E_LOGIC_DOWNLOAD_OTHER_HEAD_IMG_ERROR;//其他头像下载失败 参数为 {路径, null}
    public const int EVENT_REFRESH_LOGIN_PLAY_INFO = GzEventConstant.E_REFRESH_HEAD;//刷新头像
    public const int EVENT_PLAY_NEW_LV_EFF = GzEventConstant.E_REFRESH_NEW_LV;//新等级
    public const int EVENT_BINGDING_WX_FAIL = 25001;//绑定微信失败
}
