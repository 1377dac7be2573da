using System;
using UnityEngine;
using System.IO;
/// <summary>
/// 服务器相关数据类型
/// </summary>
public class GameServerData : Singleton<GameServerData>, GzEventInterface
{

    public bool receiveServerExamineData;

    private const int S_REG_INIT = 0;
    private const int S_REG_BEGIN = 1;
    private const int S_REG_WAIT = 2;
    private const int S_REG_OVER = 3;

    public int sta_register;

    public string curADKey;

    public string ServerEditor = "";

    /// <summary>
    /// 服务器登录数据
    /// </summary>
    public GS_LoginData gsLoginData = new GS_LoginData();

    GzEventSystem eventSystem = new GzEventSystem();
    public void initLogic()
    {
        Debug.LogError("--------------GameServerData.initLogic");
        eventSystem = new GzEventSystem();
        eventSystem.addEvent(EventKeyConstant.EVENT_LOGIN_SUCCESS, this);
        eventSystem.addEvent(EventKeyConstant.EVENT_CONFIG_FILEOVER, this);
        eventSystem.addEvent(EventKeyConstant.EVENT_HTTP_IMG_MARK, this);
        eventSystem.addEvent(EventKeyConstant.EVENT_HTTP_IMG_SUCCESS, this);
        eventSystem.addEvent(EventKeyConstant.EVENT_HTTP_IMG_FAIL, this);
    }



    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch(key)
        {
            case EventKeyConstant.EVENT_LOGIN_SUCCESS:
                event_logic_loginSuccess();
                break;
            case EventKeyConstant.EVENT_HTTP_IMG_MARK:
                downloadTextureOver(eventParam);
                break;
            case EventKeyConstant.EVENT_HTTP_IMG_SUCCESS:
                WX_HeadManager.Instance.setDownloadOver(eventParam, false);
                break;
            case EventKeyConstant.EVENT_HTTP_IMG_FAIL:
                WX_HeadManager.Instance.setDownloadOver(eventParam, true);
                break;
        }
    }

    

    /// <summary>
    /// 检测头象
    /// </summary>
    public void checkHeadTexture()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取头象");
        Texture2D t2dTemp = ReadLocalHead();
        sb.append("先从本地获取是否为空" + (t2dTemp == null));
        if (t2dTemp == null)
        {
            sb.append("本地为空,从网络获取");
            if (Singleton<GameServerData>.Instance.gsLoginData.wxInfo != null && Singleton<GameServerData>.Instance.gsLoginData.wxInfo.headimgurl != null)
            {
                SingletonMono<Https>.Instance.GetHandTexture(Singleton<GameServerData>.Instance.gsLoginData.wxInfo.headimgurl, true);
            }
        }
        else
        {
            sb.append("本地不为空,进行刷新事件");
            Singleton<GameTempData>.Instance.headTexture = t2dTemp;
            // //触发刷新登录信息面板事件
            GzEventManager.Instance().triggerEvent(EventKeyConstant.EVENT_REFRESH_LOGIN_PLAY_INFO, null);
        }

        Debug.LogError(sb.getMessage() );
    }

    /// <summary>
    /// 获取头像路径
    /// </summary>
    /// <returns></returns>
    string getLocalHeadPath()
    {
        return APP_Path.DataPath + "head_" + gsLoginData.userId +  ".png";
    }

    Texture2D ReadLocalHead()
    {
        if (System.IO.File.Exists(getLocalHeadPath()))
        {
            byte[] bytes = System.IO.File.ReadAllBytes(getLocalHeadPath());

            Texture2D texture = new Texture2D(gsLoginData.imgW, gsLoginData.imgH);
            texture.LoadImage(bytes);
                return texture;

        }
        return null;
    }

    /// <summary>
    /// 头象
    /// </summary>
    /// <param name="param"></param>
    public void downloadTextureOver(GzEventParam param)
    {

        Singleton<GameTempData>.Instance.headTexture = param.objParam as Texture2D;
        saveImageToLocal();


     }

    /// <summary>
    /// 存储图象到本地
    /// </summary>
    private void saveImageToLocal()
    {
        if (Singleton<GameTempData>.Instance.headTexture == null)
        {
            Debug.LogError("保存微信头条出错 为空,停止保存");
        }
        else
        {
            Debug.Log("保存头象时,内存头象不为空,保存名字是head_" + gsLoginData.userId);
            CameraUtil.SaveTexture(Singleton<GameTempData>.Instance.headTexture, "head_" + gsLoginData.userId);

            gsLoginData.imgW = Singleton<GameTempData>.Instance.headTexture.width;
            gsLoginData.imgH = Singleton<GameTempData>.Instance.headTexture.height;
            gsLoginData.saveLocalData();
        }
    }


    /// <summary>
    /// 读取本地登录数据,解析到服务器数据结构中gs_LoginData中, 读取数据logic
    /// 
    /// </summary>
    public void loadLocalLogic()
    {
        StringBuffer sb = new StringBuffer();

        string localDataJS = GzSave.LoadDataOfJson( GameConstant.GetUserJsonSaveKey());
        sb.append("是否是离线" + false + " : " + GameConstant.GetUserJsonSaveKey());
        sb.append("读取本地用户信息 : ");
        GS_LoginData newData = GS_LoginData.Parse(localDataJS);
        if (newData != null)
        {
            gsLoginData = newData;
            sb.append("有效本地信息");

        }
        else
        {
            Singleton<GameTempData>.Instance.isShowGuide = true;
            sb.append("无效的本地信息 检查是不是loginType没有在登录协议中赋值");
        }
    }
    

    /// <summary>
    /// 登录成功
    /// </summary>
    public void event_logic_loginSuccess()
    {
        UI_Mark.HideMarkLogic();
        SingletonMono<MainProcess>.Instance.setStartLoading();  
        Debug.LogError("登录成功 准备获取 用户信息 协议");
    }


    
    public bool checkTokenLegal()
    {

        if(gsLoginData != null && gsLoginData.token != null && gsLoginData.token.Length > 0 && gsLoginData.userId != null && gsLoginData.userId.Length > 0 )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 广告防封 的 key
    /// </summary>
    /// <returns></returns>
    public string getNewADExtraStr()
    {

        System.DateTime currentTime = DateTime.UtcNow;
        TimeSpan unix = currentTime - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        return Singleton<GameServerData>.Instance.gsLoginData.userId + "_" + Convert.ToInt64(unix.TotalSeconds).ToString();

    }
    
    public AD_To_Server_Param getNewADExtraParam()
    {

        System.DateTime currentTime = DateTime.Now;
        TimeSpan unix = currentTime - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        return new AD_To_Server_Param { key = getNewADExtraStr() };

    }




    public static string GetChannelID()
    {
        return ABS_SYRODOR_TK.getChannelID();
    }

    public static void logout()
    {
        Debug.Log("暂未实现账号登出功能");
        GameLogic.BackLogin();
    }
    public static void openServer()
    {
        Debug.Log("暂未实现打开客服功能");
    }


    /// <summary>
    /// 检查需不需要邀请逻辑
    /// </summary>
    public void checkAddReferrer()
    {

        StringBuffer sb = new StringBuffer();
        sb.append("检测推荐人逻辑");
        string tempData = GzSave.LoadDataOfJson(GameConstant.JS_ADD_REFERRER);
        sb.append("本地数据为" + tempData);
        if (tempData == null || tempData.Length == 0)
        {
            sb.append("需要检测推荐人");
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
#else
            SYRODOR_SDK.OpenInstall_GetInstall();
#endif
        }
        else
        {
            sb.append("已经检测过推荐人,退出逻辑");
        }
        Debug.LogError(sb.getMessage()) ;
    }
    public void saveAddReferrer()
    {

        StringBuffer sb = new StringBuffer();
        sb.append("保存推荐人逻辑");
        sb.append("邀请我的人是" + Singleton<GameTempData>.Instance.recommendId);
        GzSave.SaveDataOfJson(GameConstant.JS_ADD_REFERRER, Singleton<GameTempData>.Instance.recommendId);
        Debug.LogError(sb.getMessage());
    }

    


    public void checkOpenInstall()
    {
        checkAddReferrer();
    }


    public string getUserLvAreaOfStr()
    {
        string result = "";
        int cur = Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv;
        //“37”、“30-36”、“20-29”、“10-19”、“1-9”
        if (cur == 37)
        {
            result = "37";
        }
        else if (cur >= 30 && cur < 37)
        {
            result = "30-36";
        }
        else if (cur >= 20)
        {
            result = "20-29";
        }
        else if (cur >= 10)
        {
            result = "10-19";
        }
        else if (cur >= 1)
        {
            result = "1-9";
        }
        else
        {
            result = "异常" + cur;
        }
        return result;
    }


    public void setReceiveServerExamineData()
    {
        receiveServerExamineData = true;
    }
}
