/*
 * Holds tunable game values in two GameSettingSystem tables keyed by GST_DEFAULT and GST_CUR, each
 * mapping an FT_ key to a GameSettingData cell that stores one boxed value plus a type tag. init
 * fills both tables with code defaults, then LoadData reads the current table from PlayerPrefs.
 * The static getters and mutators use the instance field directly, so Instance() must have run
 * before any of them. GameSettingData also turns a cell into a '|'-separated text line and back
 * for saving.
 */
using System;
using UnityEngine;

/// <summary>
/// GST_ values pick the default or current table; FT_ values are item keys inside a table, and the
/// same FT_ number is used in both tables.
/// </summary>
public class GameSettingConstant
{
    public const string PLAYER_PREFS_CUR_DATA = "GAME_SETTING_CONSTANT_CUR_DATA";
    /**
	 * 默认游戏设置项目
	 */
    public const int GST_DEFAULT = 0;
    /*
     * 当前游戏设置项目
     * */
    public const int GST_CUR = 1;
    public const int FT_CAMERA_FAR = 1; //相机后
    public const int FT_CAMERA_HEIGHT = 2; //相机高
    public const int FT_CAMERA_ROTATE = 3; //相机旋转角度
    public const int FT_ATTACK_SPEED = 4; //攻击速度
    public const int FT_ATTACK_VALUE = 5; //攻击伤害
    public const int FT_ROTATE_SPEED = 6; //旋风斩的可以转动的快慢
    //角色死亡效果
    public const int FT_DIE_SCALE = 7; //角色死亡前图钉放大倍数
    public const int FT_DIE_EFFECT_TIME = 8; //角色死亡倒计时
    public const int FT_DIE_EFFECT_SPEED = 9; //角色死亡如散转速度
    public const int FT_DIE_ROTATE = 10; //角色死亡会旋转
    public const int FT_AUTO_CREATE_ENEMY_TIME = 11; // 自动刷怪的时间
    public const int FT_ATTACK_DISTANCE = 12; //攻击距离
    public const int FT_ATTACK_FIND_DISTANCE = 13; //找敌方距离
}
/*************游戏设置数据start*************/
public class GameSettingData : ABS_SystemItemDataOfLong
{
    /// <summary>
    /// Separates key, type, readme and value in a save line, so readme and string values must not
    /// contain this character.
    /// </summary>
    public const char INTERVAL = '|';
    /*
     * vector3隔开符
     * */
    public const char vector3_interval = ',';
    /*
     * 数据类型 空类型
     * */
    public const int DT_NULL = -1;
    /*
    * 数据类型 vector3
    * */
    public const int DT_V3 = 0;
    /*
     * 数据类型 int
     * */
    public const int DT_INT = 1;
    /*
     * 数据类型 bool
     * */
    public const int DT_BOOL = 2;
    /*
     * 数据类型 string
     * */
    public const int DT_STRING = 3;
    /*
     * 数据类型 float
     * */
    public const int DT_FLOAT = 4;
    /// <summary>
    /// One of the DT_ codes; getSaveString and parseSaveString switch on it to choose the cast and
    /// text format.
    /// </summary>
    public int data_type;//数据类型

    /// <summary>
    /// Boxed value; the typed getters cast it directly, so reading with a getter that doesn't match
    /// data_type throws InvalidCastException.
    /// </summary>
    public System.Object _data;
    /*
     * 数据关键字
     * */
    public int data_key;
    public string readme = "";
    /// <summary>
    /// A new cell has no value and data_type 0, which is DT_V3, until a setData overload sets both.
    /// </summary>
    public GameSettingData(int _data_key, string _readme = "")
    {
        this.data_key = _data_key;
        this.readme = _readme;
    }

    /**
     * 设置数据
     */

    public void setData(Vector3 value)
    {
        // Each setData overload writes the value and its matching type code together; C# picks the
        // overload from the static argument type, so setData(5) stores DT_INT while setData(5f)
        // stores DT_FLOAT.
        this._data = value;
        this.data_type = DT_V3;
    }
    public void setData(float value)
    {
        this._data = value;
        this.data_type = DT_FLOAT;
    }
    public void setData(int value)
    {
        this._data = value;
        this.data_type = DT_INT;
    }
    public void setData(bool value)
    {
        this._data = value;
        this.data_type = DT_BOOL;
    }
    public void setData(string value)
    {
        this._data = value;
        this.data_type = DT_STRING;
    }

    public long getKey()
    {
        return this.data_key;
    }

    public string getMessage()
    {
        StringBuffer buf = new StringBuffer();
        buf.append("数据" + this.data_key + " 值类型" + this.data_type + " 值 " + getDataValue() + " : " + this.readme);
        return buf.getMessage();
    }
    /**
     * 获取值
     */
    public string getDataOfString()
    {
        return (string)_data;
    }
    public int getDataOfInt()
    {
        return (int)_data;
    }
    public object getDataOfObject()
    {
        return _data;
    }
    /// <summary>
    /// Replaces the value without touching data_type, so the object must already match the cell's
    /// type code for later typed reads and saving to work.
    /// </summary>
    public void setDataOfObject(object obj)
    {
        _data = obj;
    }
    public bool getDataOfBool()
    {
        return (bool)_data;
    }

    public Vector3 getDataOfVector3()
    {
        return (Vector3)_data;
    }

    public float getDataOfFloat()
    {
        return (float)_data;
    }

    /// <summary>
    /// Throws when no value has been set, because _data is then null.
    /// </summary>
    public string getDataValue()
    {
        return this._data.ToString();
    }
    /*
	 * 更改当前值
	 * */
    public void changeValue(int value)
    {
        // Unboxes, adds and reboxes into a new object; the cell must hold an int, e.g. 5 with
        // changeValue(3) becomes 8.
        _data = (int)_data + value;
    }
    public void changeValue(float value)
    {
        // Same as the int version, but the cell must hold a float.
        _data = (float)_data + value;
    }
    public void changeValueofBleed()
    {
        _data = !(bool)_data;
    }
    /**
     * 获取保存用的字符串
     */
    public string getSaveString()
    {
        // Builds key|type|readme|value; e.g. key 2 holding float -12 with readme h gives
        // "2|4|h|-12", and a Vector3 value is written as x,y,z.
        string strS = this.data_key.ToString() + INTERVAL + this.data_type.ToString() + INTERVAL + this.readme + INTERVAL;
        // A type code outside the cases below leaves the value part empty.
        switch (this.data_type)
        {
            case DT_BOOL:
                strS = strS + this.getDataOfBool().ToString();
                break;
            case DT_FLOAT:
                strS = strS + this.getDataOfFloat().ToString();
                break;
            case DT_INT:
                strS = strS + this.getDataOfInt().ToString();
                break;
            case DT_STRING:
                strS = strS + this.getDataOfString();
                break;
            case DT_V3:
                Vector3 v3 = this.getDataOfVector3();
                strS = strS + v3.x.ToString() + vector3_interval + v3.y.ToString() + vector3_interval + v3.z.ToString();
                break;
        }
        return strS;
    }
    /*
     * 解析字符串
     * */
    public static GameSettingData parseSaveString(string value, GameSettingData gsd = null)
    {
        // Reuses gsd when given, else creates a cell; a missing field or unparsable number is
        // caught, logged and returns null, and a passed-in gsd may already be partly overwritten
        // by then.
        string[] sArray = value.Split(INTERVAL);
        try
        {
            int key = int.Parse(sArray[0]);
            int type = int.Parse(sArray[1]);
            if (gsd == null)
            {
                gsd = new GameSettingData(key, "");
            }
            else
            {
                gsd.data_key = key;
            }
            gsd.readme = sArray[2];
            // For a type code with no case below, the old value stays paired with the new code;
            // for the others setData sets it again anyway.
            gsd.data_type = type;
            string strValue = sArray[3];
            switch (type)
            {
                case DT_BOOL:
                    gsd.setData(bool.Parse(strValue));
                    break;
                case DT_FLOAT:
                    gsd.setData(float.Parse(strValue));
                    break;
                case DT_INT:
                    gsd.setData(int.Parse(strValue));
                    break;
                case DT_STRING:
                    gsd.setData(strValue);
                    break;
                case DT_V3:
                    // For example "1,2.5,0" becomes Vector3(1, 2.5, 0).
                    string[] v3SrtStrArray = strValue.Split(vector3_interval);
                    Vector3 v3 = new Vector3(float.Parse(v3SrtStrArray[0]), float.Parse(v3SrtStrArray[1]), float.Parse(v3SrtStrArray[2]));
                    gsd.setData(v3);
                    break;
            }
        }
        catch (Exception exc)
        {
            Debug.LogException(exc);
            return null;
        }
        return gsd;
    }
}
/*************游戏设置数据end*************/


public class GameSettingManager : ABS_SystemOfVectorOfLongT<GameSettingSystem>
{
    /// <summary>
    /// Created lazily by Instance(); the static getters read this field directly and throw
    /// NullReferenceException if Instance() was never called.
    /// </summary>
    private static GameSettingManager instance;


    public static GameSettingManager Instance()
    {
        if (instance == null)
        {
            instance = new GameSettingManager();
            // Instance() calls init only when it creates the object, and the field is assigned
            // first so init can use the static helpers.
            instance.init();
        }
        return instance;
    }
    public void init()
    {
        //默认数值
        GameSettingSystem gss = new GameSettingSystem(GameSettingConstant.GST_DEFAULT);
        // Both tables must exist before the setDefaultValue calls below, which look them up by
        // their GST_ key.
        this.putData(gss);
        //当前數值
        gss = new GameSettingSystem(GameSettingConstant.GST_CUR);
        this.putData(gss);
        //整理下需要的
        setDefaultValueOfFloat(GameSettingConstant.FT_CAMERA_FAR, -31f, true,"镜头远");//注册镜头数据
        setDefaultValueOfFloat(GameSettingConstant.FT_CAMERA_HEIGHT, -12.0f, true, "镜头高");
        setDefaultValueOfInt(GameSettingConstant.FT_CAMERA_ROTATE, 52, true, "镜头角度");
        setDefaultValueOfFloat(GameSettingConstant.FT_ATTACK_SPEED,0.1f, true, "受击频率");
        setDefaultValueOfInt(GameSettingConstant.FT_ATTACK_VALUE, 5, true, "攻击力");
        setDefaultValueOfInt(GameSettingConstant.FT_ROTATE_SPEED, 720, true, "旋风斩速度");
        setDefaultValueOfFloat(GameSettingConstant.FT_DIE_SCALE, 0.2f, true, "死亡时缩放多少");
        setDefaultValueOfFloat(GameSettingConstant.FT_DIE_EFFECT_TIME, 5f, true, "死亡时弹跳时间");
        setDefaultValueOfFloat(GameSettingConstant.FT_DIE_EFFECT_SPEED, 30f, true, "死亡弹跳速度");
        setDefaultValueOfVector3(GameSettingConstant.FT_DIE_ROTATE, new Vector3(0, 1f, 0), true, "死亡特效旋转");
        setDefaultValueOfFloat(GameSettingConstant.FT_AUTO_CREATE_ENEMY_TIME, 0.1f, true, "自动刷怪的时间");
        setDefaultValueOfFloat(GameSettingConstant.FT_ATTACK_DISTANCE, 8f, true, "攻击距离");
        setDefaultValueOfFloat(GameSettingConstant.FT_ATTACK_FIND_DISTANCE, 2f,true, "找怪距离");

        // After the log, LoadData reads the current table from PlayerPrefs; parseSaveString clears
        // that table first, so keys absent from the saved text are gone from it afterwards.
        Debug.LogError(this.getBaseMessage());
        //加载数据
        getCurSystem().LoadData();
    }

    /**
	 * 设置默认的数据
	 */
    public void setDefaultValueOfInt(int key, int value, bool syncCurValue = false, string name = "")
    {
        // Finds or creates the cell in the default table, then overwrites value and type; an
        // existing cell keeps its old readme. The Vector3, float and bool versions follow the same
        // steps.
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_DEFAULT);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
        if (syncCurValue)
        {
            this.setCurValueOfInt(key, value, name);
        }
    }
    public void setDefaultValueOfVector3(int key, Vector3 value, bool syncCurValue = false, string name = "")
    {
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_DEFAULT);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
        if (syncCurValue)
        {
            this.setCurValueOfVector3(key, value, name);
        }
    }

    public void setDefaultValueOfFloat(int key, float value, bool syncCurValue = false, string name = "")
    {
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_DEFAULT);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
        if (syncCurValue)
        {
            this.setCurValueOfFloat(key, value, name);
        }
    }
    public void setDefaultValueOfBool(int key, bool value, bool syncCurValue = false, string name = "")
    {
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_DEFAULT);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
        if (syncCurValue)
        {
            this.setCurValueOfBool(key, value, name);
        }
    }
    public void setCurValueOfBool(int key, bool value, string name = "")
    {
        // Same find-or-create step as the default setters, but on the current table only.
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_CUR);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
    }
    public void setCurValueOfInt(int key, int value, string name = "")
    {
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_CUR);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
    }
    public void setCurValueOfVector3(int key, Vector3 value, string name = "")
    {
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_CUR);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
    }
    public void setCurValueOfFloat(int key, float value, string name = "")
    {
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_CUR);
        GameSettingData gsd = gss.getItemOfKey(key);
        if (gsd == null)
        {
            gsd = new GameSettingData(key, name);
            gss.putData(gsd);
        }
        gsd.setData(value);
    }
    /// <summary>
    /// Unlike the typed setters, this needs the key to exist already and leaves data_type as it is.
    /// </summary>
    public void setCurValueOfObj(int key, object value)
    {
        GameSettingSystem gss = getItemOfKey(GameSettingConstant.GST_CUR);
        GameSettingData gsd = gss.getItemOfKey(key);

        gsd.setDataOfObject(value);
    }
    /**
     * 获取值
     */
    public static Vector3 getVector3OfDefaultValue(int key)
    {
        // Each static getter chains two lookups and a cast, so an unknown key or a stored type
        // other than the one read throws.
        return instance.getItemOfKey(GameSettingConstant.GST_DEFAULT).getItemOfKey(key).getDataOfVector3();
    }
    public static Vector3 getVector3OfCurValue(int key)
    {
        return instance.getItemOfKey(GameSettingConstant.GST_CUR).getItemOfKey(key).getDataOfVector3();
    }
    public static float getFloatOfDefaultValue(int key)
    {
        return instance.getItemOfKey(GameSettingConstant.GST_DEFAULT).getItemOfKey(key).getDataOfFloat();
    }
    public static float getFloatOfCurValue(int key)
    {
        return instance.getItemOfKey(GameSettingConstant.GST_CUR).getItemOfKey(key).getDataOfFloat();
    }
    public static bool getBoolOfCurValue(int key)
    {
        return instance.getItemOfKey(GameSettingConstant.GST_CUR).getItemOfKey(key).getDataOfBool();
    }
    public static int getIntOfDefaultValue(int key)
    {
        return instance.getItemOfKey(GameSettingConstant.GST_DEFAULT).getItemOfKey(key).getDataOfInt();
    }
    public static int getIntOfCurValue(int key)
    {
        return instance.getItemOfKey(GameSettingConstant.GST_CUR).getItemOfKey(key).getDataOfInt();
    }
    public static System.Object getObjectOfDefaultValue(int key)
    {
        return instance.getItemOfKey(GameSettingConstant.GST_DEFAULT).getItemOfKey(key).getDataOfObject();
    }
    //把一个key设置回原本的值
    public static void revetValueOfKey(int key)
    {
        // Both cells then share one boxed object, but every change path in GameSettingData assigns
        // a new object to _data, so the default stays as it was.
        instance.setCurValueOfObj(key, getObjectOfDefaultValue(key));
    }
    /*************修改值**********/
    public static void changeCurValueOfInt(int key, int value)
    {
        // Static mutators work on the current table only, need the key to exist and don't save;
        // SaveData on getCurSystem() has to be called to persist changes.
        getCurSystem().getItemOfKey(key).changeValue(value);
    }
    public static void changeCurValueOfFloat(int key, float value)
    {
        getCurSystem().getItemOfKey(key).changeValue(value);
    }
    /// <summary>
    /// These static setters, unlike the instance ones taking a name, never create a missing key.
    /// </summary>
    public static void setCurValueOfInt(int key, int value)
    {

        getCurSystem().getItemOfKey(key).setData(value);
    }
    public static void setCurValueOfFloat(int key, float value)
    {
        getCurSystem().getItemOfKey(key).setData(value);
    }
    public static void setCurValueOfBool(int key, bool value)
    {
        getCurSystem().getItemOfKey(key).setData(value);
    }
    public static void setCurValueOfVector3(int key, Vector3 value)
    {
        getCurSystem().getItemOfKey(key).setData(value);
    }
    /******************获取系统***********/
    public static GameSettingSystem getDefaultSystem()
    {

        return instance.getItemOfKey(GameSettingConstant.GST_DEFAULT);
    }
    public static GameSettingSystem getCurSystem()
    {
        return instance.getItemOfKey(GameSettingConstant.GST_CUR);
    }
    /***********************************************************/


}
