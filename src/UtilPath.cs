using UnityEngine;

public class UtilPath
{
    /// <summary>
    /// 当前平台持久化数据文件夹
    /// </summary>
    /// <returns></returns>
    public static string getPathOfPersistentDataPath()
    {
        return Application.persistentDataPath + "/";
    }

    /// <summary>
    /// 平台数据目录
    /// </summary>
    /// <returns></returns>
    public static string getPathOfStreamingAssets()
    {
        return Application.streamingAssetsPath;
    }
    /// <summary>
    /// 当前平台临时缓存文件夹
    /// </summary>
    /// <returns></returns>
    public static string getPathOfCachePath()
    {
       
        return Application.temporaryCachePath + "/";
    }
}
