/*
 * Writes and reads files under Unity's persistent-data or temporary-cache folder, with static
 * helpers that take raw bytes or Base64 text and an instance whose pathType picks the folder. The
 * static saveLogic flag decides whether a save touches disk or only logs. Inspector flags in
 * Update run a one-shot test that saves the Base64 text "abcd" and reads it back.
 */
using UnityEngine;
using System.IO;
using System;
//保存到本地
public class SaveFile : MonoBehaviour
{
    public static SaveFile instance;
    public bool runSave;
    public bool runLoad;
    /// <summary>
    /// 路径
    /// </summary>
    public string fileName = "temp.txt";
    public SavePath pathType = SavePath.SP_PERSISTENT;

    /// <summary>
    /// This is static and true by default; when it is false, every saveFile call only logs and
    /// writes nothing.
    /// </summary>
    public static bool saveLogic=true;
     public void Start()
    {
        // instance is set in Start, so other scripts that reach getTempSavePath through it before
        // this Start runs find it null.
        instance = this;
        Debug.LogError("SaveFile == null"+(instance==null));
    }
    // Update is called once per frame
    private void Update()
    {
        if (runSave)
        {
            runSave = false;
            runSaveLogic();
        }
        if (runLoad)
        {
            runLoad = false;
            runLoadLogic();

        }
    }

    #region 静态保存方法
    public static void saveFile(string str, string path)
    {
        // The string must be Base64, and its decoded bytes are written rather than its characters,
        // so "abcd" becomes 3 bytes.
        saveFile(Convert.FromBase64String(str),path);
    }
    public static void saveFile(byte[] data, string path)
    {
        Debug.LogError("保存路径" + path);
        if (saveLogic)
        {
            // WriteAllBytes creates the file, or overwrites it if it already exists.
            File.WriteAllBytes(path, data);
            Debug.LogError( "是否保存成功" + File.Exists(path));
        }
        else
        {
            Debug.LogError("没有真的存");
        }

    }
    /// <summary>
    /// 保存为字节流到
    /// </summary>
    /// <param name="data"></param>
    public static void saveFileToPersistentDataPath(byte[] data,string name)
    {
        string path = UtilPath.getPathOfPersistentDataPath() + name;
        Debug.LogError("保存路径" + path);
        SaveFile.saveFile(data, path);
    }
    public static void saveFileToCachePath(byte[] data, string name)
    {
        string path = UtilPath.getPathOfCachePath() + name;
        Debug.LogError("保存路径" + path);
        SaveFile.saveFile(data, path);
    }
    
   
    #endregion
    /// <summary>
    /// 保存逻辑
    /// </summary>
    public void runSaveLogic()
    {
        // Uses fileName from the Inspector, temp.txt by default, under the folder that pathType
        // picks.
        SaveFile.saveFile("abcd", getTempSavePath(fileName));
    }
    public void runLoadLogic()
    {
        // The file is read twice, once as text and once as bytes re-encoded to Base64; the second
        // read gives back "abcd" after runSaveLogic.
        string str = SaveFile.ReadStringOfPath(getTempSavePath(fileName));
        Debug.LogError("读取的是" + str);
        str = Convert.ToBase64String(SaveFile.ReadByteOfPath(getTempSavePath(fileName)));
        Debug.LogError("转成string" + str);
    }

    public static byte[] ReadByteOfPath(string path)
    {
        return File.ReadAllBytes(path);
    }
    public static string ReadStringOfPath(string path)
    {
        return File.ReadAllText(path);
    }
    /// <summary>
    /// 获得某个路径
    /// </summary>
    /// <returns></returns>
    public string getTempSavePath(string fileName="")
    {
        string path = "";
        // Only SP_CACHE selects the cache folder, and any other pathType falls back to the
        // persistent folder. Both folder paths end in "/", so fileName is appended directly, and
        // an empty fileName returns the folder itself.
        if (this.pathType == SavePath.SP_CACHE)
        {
            path = UtilPath.getPathOfCachePath();
        }
        else
        {
            path = UtilPath.getPathOfPersistentDataPath();
        }
        path += fileName;
        Debug.Log("路径" + path);
        return path;
    }

}
