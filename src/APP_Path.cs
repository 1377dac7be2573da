/*
 * Resolves the folder where the app stores its data and creates it when absent: under
 * persistentDataPath on mobile platforms, otherwise at the root of drive c.
 */
using System.IO;
using UnityEngine;

public class APP_Path
{
    public const string AppName = "syrodor/miaomiao";

    public static string DataPath
    {
        get
        {
            // The name contains a slash, so the path nests two folders.
            string name = APP_Path.AppName.ToLower();
            if (Application.isMobilePlatform)
            {
                return Application.persistentDataPath + "/" + name + "/";
            }
            return "c:/" + name + "/";
        }
    }
    public static void initDir()
    {
        if (Directory.Exists(DataPath) == false)//如果文件夹不存在
        {
            Directory.CreateDirectory(DataPath);//创建文件夹
        }
    }
}
