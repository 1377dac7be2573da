/*
 * Bridges the Unity game to an Android activity through one static AndroidJavaObject and drives
 * TopOn rewarded-video and banner ads. OnEnable must run first, because it creates that Java
 * object, which every static call into Android uses, and it starts the SDK once. When the SDK
 * starts, ATSDKInitListenerNew loads the non-precise video and the banner. ATCallbackListener then
 * sets the static ready flags that canShowVideo reads, clears them on reward and reloads after
 * each close. BannerCallback and the banner methods share isInitOver and isBannerLoadOver to move
 * a banner through load, show, clean and reload.
 */
using System;
using System.Collections.Generic;
using AnyThinkAds.Api;
using DG.Tweening;
using UnityEngine;
using SYRODOR_Logic_Model;
using UnityEngine.UI;

//这个类是专门处理安卓端和ios端不同的方法调用 暴露api 给安卓ios 调用我们的代码
//具体就是思路是统一的，给名字 指定参数 和 指定返回值 然后直接调用就是了
//安卓端  安卓端的 名字要写全  比如  "com.hz.runninghamster.UnityPlayerActivity";
public class AndroidGameManager : Singleton<AndroidGameManager>
{
    //视频rewarded的token
    public static string videoToken = "";
    /// <summary>
    /// Stays empty until GetToponAppId runs, and is overwritten on every call to it.
    /// </summary>
    public static string TOPON_APP_ID = "";
    /// <summary>
    /// Holds whichever reward unit id GetToponADRewardId fetched last, since every call overwrites
    /// it.
    /// </summary>
    public static string TOPON_REWARD_AD_ID = "";
    /// <summary>
    /// Set once InitToponLogic has run, so enabling the component again does not initialise the SDK
    /// a second time.
    /// </summary>
    public static bool isInitTopon = false;

    /// <summary>
    /// Ready flag for any loaded unit other than the id-2 unit. It is set on load, cleared on
    /// reward, and read by canShowVideo(true).
    /// </summary>
    public static bool isLoadToponOver = false;
    /// <summary>
    /// Ready flag for the unit returned by GetToponADRewardId(false), which is read by
    /// canShowVideo(false).
    /// </summary>
    public static bool isSecondLoadToponOver = false;
    
    /// <summary>
    /// Listener for non-precise (false) loads. InitVideoToponLoigc creates it on first use and
    /// reuses it afterwards.
    /// </summary>
    static ATCallbackListener callbackListener = null;
    /// <summary>
    /// Listener for precise (true) loads. It is kept apart from callbackListener, but both are the
    /// same class and tell units apart by id.
    /// </summary>
    static ATCallbackListener callbackListenerSecond = null;

    //唯一获取实例的地方
    private static AndroidJavaObject AndroidObject;

    /// <summary>
    /// Runs every time the component is enabled. Each run replaces the Java object, while
    /// InitToponLogic's flag keeps SDK setup to a single run.
    /// </summary>
    void OnEnable()
    {
        //初始化一个AndroidObject
        AndroidObject = new AndroidJavaObject("com.hz.runninghamster.UnityPlayerActivity");

        //初始化topon逻辑
        InitToponLogic();
    }

    //视频播放完成
    public static void VideoComplete()
    {
        // Exceptions from the reward logic are caught here, so the reload that follows in
        // onRewardedVideoAdPlayClosed still runs. The player gets a retry tip, and the exception
        // and current stack trace are reported.
        try
        {
            AD_CSJ.AD_RewardLogic();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            Tips.ShowTips("播放广告失败,请稍后再试", 0);
            ABS_SYRODOR_TK.TKEventOfException(e);
            ABS_SYRODOR_TK.TKEventOfCurStackTrace(GzUnityTools.GetStackTraceModelName());
        }
    }

    public static void SendUserId(string userId)
    {
    }
    public void LoadVideoComplete()
    {
        Debug.LogError("android 加载视频完成回调 LoadVideoComplete====");
    }

    public static void initAdLoigc(string userId, string metra_param)
    {
    }

    //视频是否加载完成,是否精准投放
    public static bool canShowVideo(bool isNeedShow)
    {
        // true reads the precise unit's flag and false reads the non-precise one's. Both reflect
        // only the last load or reward callback, not a fresh query to the SDK.
        if (isNeedShow)
        {
            return isLoadToponOver;
        }
        else
        {
            return isSecondLoadToponOver;
        }
    }


    //展示视频
    public static bool showVideo(bool isNeedPd)
    {
        Debug.LogError("调用播放奖励视频1111111111111");
        // Returns false when no ad is ready, and in that case ShowToponVideo also starts a reload.
        bool isShown = ShowToponVideo(isNeedPd);
        Debug.LogError("调用播放奖励视频22222222");

        return isShown;
    }

    // 展示信息流广告
    public static bool showInfoAd(int num)
    {
        int height = Screen.height;
        int width = Screen.width;
        // Passes num, screen height and screen width in pixels to the Java method, and returns
        // whatever the Java side reports.
        return AndroidObject.CallStatic<bool>("OpenInfoAdOfCSJ", new object[] {num, height, width});
    }

    //关闭信息流广告
    public static void closeInfoAd()
    {
        AndroidObject.CallStatic("CloseInfoAdOfCSJ");
    }


    /*微信登录相关*/
    //打开微信登录
    public static void OpenWeiXin()
    {
        AndroidObject.CallStatic("sendAuthRequest");
    }

    //接受微信返回的code 码
    public void GetWxCode(string param)
    {
        Debug.LogError("param======微信参数");
        // The code string is handed to the login data unchanged, and the log line above does not
        // include it.
        Singleton<GameServerData>.Instance.gsLoginData.SetWXCode(param);
    }

    public void LoginWeiXinFaild()
    {
        Debug.LogError("微信登录失败");
        Singleton<GameServerData>.Instance.gsLoginData.SetWXCodeError();
    }

    public void TestGetCode()
    {
        Debug.LogError("TestGetCode======");
    }

    /*手机号一键登录相关*/
    //预调用
    public static void PreVerify()
    {
        AndroidObject.CallStatic("preVerify");
    }

    //一键登录
    public static void LoginSecVerify()
    {
        AndroidObject.CallStatic("LoginSecVerify");
    }

    //一键登录成功 接收token参数
    public void SetMessageSDKParam(string param)
    {
        Debug.LogError("SetMessageSDKParam===optoken");
        // Expects at least three comma-separated fields in the order token, operator type, gwAuth,
        // and fewer than three throws IndexOutOfRangeException. For "t1,2,g9" the SDK receives
        // gwAuth "g9", token "t1", operatorType "2", so the argument order differs from the
        // string's order.
        string[] param1 = param.Split(',');
        var token = param1[0];
        var operatorType = param1[1];
        var gwAuth = param1[2];
        SYRODOR_SDK.PhoneMessageSuccess(gwAuth, token, operatorType);
    }

    //一键登录失败回调
    public void MessageFailed()
    {
        SYRODOR_SDK.PhoneMessageFail();
    }


    //关闭视频
    public void CloseVideoLogic()
    {
        GameAD.ReLoadADReward();
    }

    //展示开屏广告
    public void showSplashAD()
    {
    }

    /********以下是安卓独有的逻辑********/
    //获取IDFA
    public static void GetIDFA()
    {
        // Makes two separate Java calls: GetIDFA first, then callAndroidLogic with index 0.
        AndroidObject.CallStatic("GetIDFA");

        CallAndroidLogic(0);
    }

    public static void CallAndroidLogic(int paramIndex)
    {
        AndroidObject.CallStatic("callAndroidLogic", paramIndex);
    }

    //调用体验服包
    public static bool isTestDrive()
    {
        return AndroidObject.CallStatic<bool>("isTestDrive");
    }

    //分享图片 fileName 绝对地址
    public static void ShareImg(string fileName, bool isFriend)
    {
        string method = "ShareImg";
        Debug.LogError("调用安卓代码" + method + " : " + fileName + " : " + isFriend);
        AndroidObject.CallStatic(method, fileName, isFriend);
    }

    //获取安装数据
    public static void GetInstall()
    {
        Debug.LogError("准备调用安卓 GetInstall");
        AndroidObject.CallStatic("GetInstall");
    }

    //由安卓那边调用设置的安装数据
    public void OpenInstallCallBack(string str)
    {
        // Parsing happens here, so the SDK stores an OpenInstallItem and not the raw string.
        SYRODOR_SDK.SetOpenInstallCallback(OpenInstallItem.Parse(str));
    }

    public void CallBackOfPrint(string str)
    {
        Debug.LogError("callbackOfPrint" + str);
    }


    public string GetToponAppId()
    {
        // Writes the static field as a side effect, which is why TOPON_APP_ID is empty before the
        // first call.
        TOPON_APP_ID = "YOUR_TOPON_APP_ID";
        return TOPON_APP_ID;
    }

    //获取topon广告id
    public static string GetToponADRewardId(bool isNeedServer)
    {
        //1是精准投放ID 2是非精准投放ID
        if (isNeedServer)
        {
            // Asks Java on every call, passing 1 for the precise unit and 2 for the other. Callers
            // such as InitVideoToponLoigc call this several times per load, and each call is a
            // separate JNI round trip.
            TOPON_REWARD_AD_ID = AndroidObject.CallStatic<string>("GetAdIdForUnity", new object[] {1});
        }
        else
        {
            TOPON_REWARD_AD_ID = AndroidObject.CallStatic<string>("GetAdIdForUnity", new object[] {2});
        }

        return TOPON_REWARD_AD_ID;
    }

    /// <summary>
    /// topon初始化
    /// </summary>
    public void InitToponLogic()
    {
        // The static guard makes repeat calls do nothing. The listener's initSuccess, not this
        // method, starts the first video and banner loads.
        if (!isInitTopon)
        {
            ATSDKAPI.setLogDebug(false);
            ATSDKInitListenerNew listener = new ATSDKInitListenerNew();
            ATSDKAPI.initSDK(GetToponAppId(), "YOUR_TOPON_APP_KEY", listener);
            // The GDPR consent dialog is shown only for EU traffic, and only when the SDK reports
            // level 2.
            if (ATSDKAPI.isEUTraffic() && ATSDKAPI.getGDPRLevel() == 2)
            {
                ATSDKAPI.showGDPRAuth();
            }

            // Set right after initSDK returns and before any init callback, so later calls do not
            // retry a failed init.
            isInitTopon = true;
        }
    }


    //判断视频是不是准备好了,参数为是否精准投放
    public static void InitVideoToponLoigc(bool isNeedPd)
    {
        Debug.LogError("Mobgivideo ToPon====InitVideoLoigc=====准备初始化视频====");
        Tracking.Instance.setEvent("event_1");
        // Both branches follow the same pattern with their own listener and unit id. The listener
        // is created on first use and then registered again with the shared ATRewardedVideo
        // instance before every load.
        if (isNeedPd)
        {
            if (callbackListenerSecond == null)
            {
                callbackListenerSecond = new ATCallbackListener();
                Debug.Log("ToPon=Developer init video....unitid:" + GetToponADRewardId(isNeedPd));
                ATRewardedVideo.Instance.setListener(callbackListenerSecond);

                // The extra-parameter map is always empty. After the load request, the login user
                // id is passed as both user-data values.
                var map = new Dictionary<string, string>();
                ATRewardedVideo.Instance.loadVideoAd(GetToponADRewardId(isNeedPd), map);

                //往topon服务器发消息 传递玩家id
                ATRewardedVideo.Instance.setUserData(GetToponADRewardId(isNeedPd), Singleton<GameServerData>.Instance.gsLoginData.userId, Singleton<GameServerData>.Instance.gsLoginData.userId);
                Debug.LogError("ToPon====InitVideoLoigc=====监听初始化成功=接着初始化视频完成====");
            }
            else
            {
                ATRewardedVideo.Instance.setListener(callbackListenerSecond);
                var map = new Dictionary<string, string>();
                ATRewardedVideo.Instance.loadVideoAd(GetToponADRewardId(isNeedPd), map);
                //往topon服务器发消息 传递玩家id
                ATRewardedVideo.Instance.setUserData(GetToponADRewardId(isNeedPd), Singleton<GameServerData>.Instance.gsLoginData.userId, Singleton<GameServerData>.Instance.gsLoginData.userId);
                Debug.LogError("ToPon====InitVideoLoigc=====监听初始化成功=接着初始化视频完成====");
            }
        }
        else
        {
            if (callbackListener == null)
            {
                callbackListener = new ATCallbackListener();
                var map = new Dictionary<string, string>();
                Debug.Log("ToPon=Developer init video....unitid:" + GetToponADRewardId(isNeedPd));
                ATRewardedVideo.Instance.setListener(callbackListener);
                ATRewardedVideo.Instance.loadVideoAd(GetToponADRewardId(isNeedPd), map);
                //往topon服务器发消息 传递玩家id
                ATRewardedVideo.Instance.setUserData(GetToponADRewardId(isNeedPd), Singleton<GameServerData>.Instance.gsLoginData.userId, Singleton<GameServerData>.Instance.gsLoginData.userId);
            }
            else
            {
                var map = new Dictionary<string, string>();
                Debug.Log("ToPon=Developer init video....unitid:" + GetToponADRewardId(isNeedPd));
                ATRewardedVideo.Instance.setListener(callbackListener);
                ATRewardedVideo.Instance.loadVideoAd(GetToponADRewardId(isNeedPd), map);
                //往topon服务器发消息 传递玩家id
                ATRewardedVideo.Instance.setUserData(GetToponADRewardId(isNeedPd), Singleton<GameServerData>.Instance.gsLoginData.userId, Singleton<GameServerData>.Instance.gsLoginData.userId);
            }
        }
    }

    //直接播放topon视频
    public static bool ShowToponVideo(bool isNeedPd)
    {
        Debug.LogError("ShowToponVideo==================1111" + GetToponADRewardId(isNeedPd));

        // Both branches do the same thing for their own unit. If hasAdReady reports the unit
        // ready, they show it and return true. Otherwise they show a tip, start a fresh load and
        // return false. Readiness here comes from the SDK, not from the static flags.
        if (isNeedPd)
        {
            if (ATRewardedVideo.Instance.hasAdReady(GetToponADRewardId(isNeedPd)))
            {
                Debug.LogError("ShowToponVideo==================22222222");
                //播放topon视频
                ATRewardedVideo.Instance.showAd(GetToponADRewardId(isNeedPd));
                Debug.LogError("ShowToponVideo==================33333333");
                return true;
            }
            else
            {
                //这里调用ui的实现就可以了
                UI_Tips.ShowTips("广告没有准备好，请稍后重试");
                InitVideoToponLoigc(isNeedPd);
                return false;
            }
        }
        else
        {
            if (ATRewardedVideo.Instance.hasAdReady(GetToponADRewardId(isNeedPd)))
            {
                Debug.LogError("ShowToponVideo==================22222222");
                //播放topon视频
                ATRewardedVideo.Instance.showAd(GetToponADRewardId(isNeedPd));
                Debug.LogError("ShowToponVideo==================33333333");
                return true;
            }
            else
            {
                //这里调用ui的实现就可以了
                UI_Tips.ShowTips("广告没有准备好，请稍后重试");
                InitVideoToponLoigc(isNeedPd);
                return false;
            }
        }
    }


    //banner的逻辑
    public static BannerCallback bannercallBack = null;
    /// <summary>
    /// True between BannerCallback.onAdLoad and the next close or load failure, and ShowBanner
    /// requires it.
    /// </summary>
    public static bool isInitOver = false; //是否初始化完成
    /// <summary>
    /// In practice, true means a banner has been shown and not yet closed. loadBannerAd resets it
    /// to false.
    /// </summary>
    public static bool isBannerLoadOver = false; //影藏banner和显示banner是两个相加的过程 所以存在中间的状态必须用一个值来过滤掉 中间的错误回调
    public static string getBannderAdId()
    {
        // Fetches unit id 4 from Java on every show, close and load.
        return AndroidObject.CallStatic<string>("GetAdIdForUnity", new object[] {4});
    }

    //加载banner广告，这个根据不同的类型广告需要判断不同的加载逻辑
    public static void loadBannerAd()
    {
        // Clears the shown flag first. The listener is registered only once, on the first load.
        isBannerLoadOver = false;
        if (bannercallBack == null)
        {
            bannercallBack = new BannerCallback();
            ATBannerAd.Instance.setListener(bannercallBack);
        }

        Dictionary<string, object> dict = new Dictionary<string, object>();
        ATSize bannerSize = new ATSize(Screen.width, 100, true);
        dict.Add(ATBannerAdLoadingExtra.kATBannerAdLoadingExtraBannerAdSizeStruct, bannerSize);
        ATBannerAd.Instance.loadBannerAd(getBannderAdId(), dict);
    }

    public static bool IsCanShowBanner()
    {
        return isInitOver;
    }

    //展示banner广告
    public static void ShowBanner()
    {
        // Does nothing until a load has succeeded, and again while a banner is already up, so
        // repeated calls show the banner only once.
        if (IsCanShowBanner())
        {
            if (isBannerLoadOver == false)
            {
                isBannerLoadOver = true;
                ATBannerAd.Instance.showBannerAd(getBannderAdId(), ATBannerAdLoadingExtra.kATBannerAdShowingPisitionBottom);
            }
        }
    }

    //关闭banner广告
    public static void closeBannerAd()
    {
        // Only the first of onAdClose and onAdCloseButtonTapped cleans and reloads if both fire
        // for one banner: that call clears the flag, and the next one returns without doing
        // anything.
        if (isBannerLoadOver)
        {
            // isInitOver drops before cleaning, so ShowBanner refuses until the reload's onAdLoad
            // sets it again.
            isInitOver = false;
            //先状态从完成变为失败 然后清除广告 最后加载广告
            ATBannerAd.Instance.cleanBannerAd(getBannderAdId());
            loadBannerAd();
            isBannerLoadOver = false;
        }
    }
}

//topon banner相关回调
public class BannerCallback : ATBannerAdListener
{
    public void onAdAutoRefresh(string unitId, ATCallbackInfo callbackInfo)
    {
    }

    public void onAdAutoRefreshFail(string unitId, string code, string message)
    {
    }

    public void onAdClick(string unitId, ATCallbackInfo callbackInfo)
    {
    }

    public void onAdClose(string unitId)
    {
        AndroidGameManager.closeBannerAd();
    }

    public void onAdCloseButtonTapped(string unitId, ATCallbackInfo callbackInfo)
    {
        AndroidGameManager.closeBannerAd();
    }

    public void onAdImpress(string unitId, ATCallbackInfo callbackInfo)
    {
    }

    public void onAdLoad(string unitId)
    {
        // Marks the banner as loaded, which lets ShowBanner display it.
        AndroidGameManager.isInitOver = true;
    }

    public void onAdLoadFail(string unitId, string code, string message)
    {
        // A failed load starts another load straight away, with no delay and no retry count.
        AndroidGameManager.isInitOver = false;

        //重新加载
        AndroidGameManager.loadBannerAd();
    }
}

//topon的监听
public class ATSDKInitListenerNew : ATSDKInitListener
{
    public void initFail(string message)
    {
        Debug.LogError("ToPon===初始化失败啦=message" + message);
    }

    /**
    * 初始化成功回调
    */
    public void initSuccess()
    {
        // Only the non-precise unit is loaded at startup. The precise unit first loads when
        // InitVideoToponLoigc(true) is called, for example after ShowToponVideo(true) finds
        // nothing ready.
        Debug.LogError("ToPon====message进入了初始化视屏的方法");
        //加载非精准投放视频
        AndroidGameManager.InitVideoToponLoigc(false);

        //在初始化topon之后就直接预加载banner广告 因为banner不需要进入游戏内部才展示
        AndroidGameManager.loadBannerAd();
    }
}

//topon视频监听
public class ATCallbackListener : ATRewardedVideoListener
{
    /**
     * 视频资源加载完成
     * @param unitId
     */
    public void onRewardedVideoAdLoaded(string unitId)
    {
        Tracking.Instance.setEvent("event_2");
        Debug.LogError("ToPonVideo=Developer onRewardedVideoAdLoaded------" + unitId);
        // Units are told apart by comparing against an id freshly fetched from Java. A match with
        // the id-2 unit sets isSecondLoadToponOver, and any other id sets isLoadToponOver.
        if (unitId == AndroidGameManager.GetToponADRewardId(false))
        {
            AndroidGameManager.isSecondLoadToponOver = true;
        }
        else
        {
            AndroidGameManager.isLoadToponOver = true;
        }
    }

    /**
    * 视频资源加载失败
    * @param unitId
    * @param code
    * @param message
    */
    public void onRewardedVideoAdLoadFail(string unitId, string code, string message)
    {
        Tracking.Instance.setEvent("event_3");
    }

    /**
    * 视频进入了播放状态（客户端播放成功回调）
    * @param unitId
    */
    public void onRewardedVideoAdPlayStart(string unitId, ATCallbackInfo callbackInfo)
    {
        Tracking.Instance.setEvent("event_4");
        Tracking.Instance.setTrackAdShow("csj", unitId);
    }

    /**
     * 视频播放完成（未关闭界面）
     * @param unitId
     */
    public void onRewardedVideoAdPlayEnd(string unitId, ATCallbackInfo callbackInfo)
    {
    }

    /**
    * 视频播放失败（未关闭界面）
    * @param unitId
    */
    public void onRewardedVideoAdPlayFail(string unitId, string code, string message)
    {
        Tracking.Instance.setEvent("event_5");
    }

    /**
     * 视频广告关闭
     * @param unitId
     * @param isReward 是否发放了激励
     */
    public void onRewardedVideoAdPlayClosed(string unitId, bool isReward, ATCallbackInfo callbackInfo)
    {
        Debug.LogError("ToPonVideo=Developer onRewardedVideoAdPlayClosed------isReward:" + isReward + unitId);
        //视频完成的奖励逻辑
        if (isReward)
        {
            // The reward is granted only when the SDK reports isReward as true. VideoComplete
            // catches its own exceptions, so the reload below still runs.
            AndroidGameManager.VideoComplete();
        }
        //直接进行重新加载逻辑
        //最后加载视频
        if (unitId == AndroidGameManager.GetToponADRewardId(true))
        {
            // This comparison is against the precise id (1), the reverse of
            // onRewardedVideoAdLoaded and onReward. Any unit other than id 1 is therefore reloaded
            // as non-precise.
            AndroidGameManager.InitVideoToponLoigc(true);
        }
        else
        {
            AndroidGameManager.InitVideoToponLoigc(false);
        }
    }

    /**
     * 视频广告被点击
     * @param unitId
     */
    public void onRewardedVideoAdPlayClicked(string unitId, ATCallbackInfo callbackInfo)
    {
        Debug.LogError("ToPonVideo=Developer onRewardVideoAdPlayClicked------");
        Tracking.Instance.setEvent("event_6");
        Tracking.Instance.setTrackAdClick("csj", unitId);
    }

    /**
     * 获得奖励
     * @param unitId
     */
    public void onReward(string unitId, ATCallbackInfo callbackInfo)
    {
        Debug.LogError("ToPonVideo=Developer onReward------" + unitId);
        // Clears the ready flag once the reward is earned, so canShowVideo reports false until the
        // reload started on close has finished.
        if (unitId == AndroidGameManager.GetToponADRewardId(false))
        {
            AndroidGameManager.isSecondLoadToponOver = false;
        }
        else
        {
            AndroidGameManager.isLoadToponOver = false;
        }
    }
}
