/// <summary>
/// 文件保存目录 (SaveFile)
/// </summary>
public enum SavePath
{
    SP_PERSISTENT,//持久目录
    SP_CACHE,//缓存目录
}
