/*
 * Holds the setting cells of one table and persists it to PlayerPrefs under a single key.
 * getSaveString joins the table key, the cell count and each cell's save line with ':', and
 * parseSaveString reads them back in that order into a cleared table. GameSettingManager loads the
 * current table this way during init, while writing needs an explicit SaveData call.
 */
using System;
using UnityEngine;

/**
 * 游戏设置的系统
 */

public class GameSettingSystem : ABS_SystemOfVectorOfLongT<GameSettingData>, ABS_SystemItemDataOfLong
{


    public const char GSS_INTERVAL = ':';
    public int key;
    public GameSettingSystem(int _key)
    {
        this.key = _key;

    }
    public long getKey()
    {
        return this.key;
    }
    public string getMessage()
    {
        return "类型" + this.key + "的游戏设置信息为: " + this.getBaseMessage();
    }
    public string getMessageOfChangeLine()
    {
        StringBuffer buf = new StringBuffer();
        buf.appendNotChange(this.getMessage());
        return buf.getMessageOfReplaceLine();
    }
    /*
     * 获取保存通用字符串
     * */
    public string getSaveString()
    {

        // For example key 1 with two cells gives "1:2:" followed by both cell lines joined by ':',
        // so a ':' in a readme or string value would split a cell on parsing.
        string strS = this.key + ":" + this.size() + ":";
        for (int i = 0; i < this.datas.Count; i++)
        {
            strS += this.getItemOfIndex(i).getSaveString();
            if (i != this.datas.Count - 1)
            {
                strS = strS + ":";
            }
        }
        return strS;
    }

    /**
     * 获取本地数据
     */
    public static GameSettingSystem parseSaveString(string value, GameSettingSystem gss = null)
    {
        try
        {
            string[] sArray = value.Split(GSS_INTERVAL);
            int key = int.Parse(sArray[0]);
            if (gss == null)
            {
                gss = new GameSettingSystem(key);
            }
            int numSize = int.Parse(sArray[1]);
            // The stored count, not the number of pieces, drives the loop; a count larger than the
            // pieces present throws, which is caught after the table has already been cleared.
            gss.clear();
            GameSettingData gsd;
            for (int i = 0; i < numSize; i++)
            {
                gsd = GameSettingData.parseSaveString(sArray[i + 2]);
                gss.putData(gsd);
            }

        }
        catch (Exception exc)
        {
            Debug.LogException(exc);
            return null;
        }
        return gss;
    }
    /**
     * 保存数据
     */
    public void SaveData()
    {
        string strSave = this.getSaveString();
        Debug.LogError(strSave);
        PlayerPrefs.SetString(GameSettingConstant.PLAYER_PREFS_CUR_DATA, strSave);
    }
    public void LoadData()
    {
        // Every instance saves and loads under the same PlayerPrefs key, whichever table it holds.
        string gsdBlockStr = PlayerPrefs.GetString(GameSettingConstant.PLAYER_PREFS_CUR_DATA, null);
        if (gsdBlockStr != null)
        {
            GameSettingSystem.parseSaveString(gsdBlockStr, this);
        }
        Debug.LogError(getBaseMessage());
    }
}
