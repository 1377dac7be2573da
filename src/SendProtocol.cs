/*
 * Builds request descriptors of type CreateHttpParam for each server call and returns them without
 * sending them. Every public factory picks a numeric protocol key and a relative path, then goes
 * through GetPostAndHeaderParam to decide whether user id and token headers are added. It then
 * appends parameters taken from its arguments or from shared singletons such as GameTempData,
 * GameMatchData, StageTempSystem and the currency, animal and column managers, so those must hold
 * current data when a factory runs. The login factories build headerless requests and turn off
 * resending, while the version-check and hot-update factories replace the base path and switch to
 * GET. The small data classes after SendProtocol carry fields for individual requests.
 */
using UnityEngine;
using UnityEngine.Networking;

using System.Security.Cryptography;

/// <summary>
/// 网络请求的封装类
/// </summary>
public class SendProtocol { 

    /// <summary>
    /// These public static strings are fields, not constants, so code anywhere can reassign them
    /// and every later reader sees the new value.
    /// </summary>
    public static string protocolVerValue = "2";
    public static string KN_KEY = "key";
    public static string KN_PROTOCOL_VER = "protocolVer";
    public static string KN_USERID = "userId";
    public static string KN_TOKEN = "token";



    ///<summary>
    /// 带token的头包协议
    /// </summary>
    protected static CreateHttpParam GetPostUserTokenParam(int key, string path) {
        CreateHttpParam ret_http = new CreateHttpParam(path);
        ret_http.key = key.ToString();
        // Both header flags are true, so the returned descriptor carries the user id header and
        // the token header; most factories below build their requests this way.
        return GetPostAndHeaderParam(key, path, true ,true);
    }

    ///<summary>
    /// 无头包协议
    /// </summary>
    protected static CreateHttpParam GetPostParam(int key, string path) {
        // Both flags are false, so no user or token header is added; here it is used by the login,
        // version-check, hot-update and empty factories.
        return GetPostAndHeaderParam(key, path,false,false);
    }

    /// <summary>
    /// 根据协议key, path 初始协议参数, 并且指定可否头部添加 user_head 和token
    /// </summary>
    protected static CreateHttpParam GetPostAndHeaderParam(int key, string path, bool user_head, bool token_head) {
        // The key is stored as its decimal string, so 2400 becomes "2400".
        CreateHttpParam ret_http = new CreateHttpParam(path);
        ret_http.key = key.ToString();
        // The flags are independent, and when both are set the user id header is added before the
        // token header.
        if (user_head) {
            ret_http.addHeadOfUserID();
        }
        if (token_head) {
            ret_http.addHeadOfUserToken();
        }
        return ret_http;
    }

    /// <summary>
    /// 根据大厅系统的方式获得
    /// </summary>
    protected static void SetCreateHttpParamOfDefaultAndTokenParam(CreateHttpParam param) {
    }

    #region  远端协议
    /// <summary>
    /// 用户 微信登录
    /// </summary>
    public static CreateHttpParam GetWxLogin() {
        // WeChat login uses key 2 with no headers, so the code sent in the body is the only
        // credential this request carries.
        CreateHttpParam ret_http = GetPostParam(2, "user/wxLogin");
        SendProtocol_WX sp = new SendProtocol_WX();
        // The WeChat code is read from the login data when the request is built, so it must be
        // stored there before this factory is called.
        sp.code = Singleton<GameServerData>.Instance.gsLoginData.GetWxCode();
        // appendOfAddParam adds a positional value with no name, unlike appendParamKeyValue; the
        // order of these calls is the order the values are sent.
        ret_http.appendOfAddParam(sp.code);
        // Resending is turned off for this request, as it is in all five login and binding
        // factories in this class; none of the other factories change it.
        ret_http.setCanReSend(false);
        return ret_http;
    }

    /// <summary>
    /// 绑定微信
    /// </summary>
    public static CreateHttpParam BangdingWx() {
        // Binding reads the same WeChat code as the login request but uses key 4 and sends the
        // user id and token headers.
        CreateHttpParam ret_http = GetPostUserTokenParam(4, "user/bingingWx");
        SendProtocol_WX sp = new SendProtocol_WX();
        sp.code = Singleton<GameServerData>.Instance.gsLoginData.GetWxCode();
        ret_http.appendOfAddParam(sp.code);
        ret_http.setCanReSend(false);
        return ret_http;
    }

    /// <summary>
    /// 手机登录
    /// </summary>
    public static CreateHttpParam MobileLogin()
    {
        // Mobile login uses key 8 on the register path with no headers, and it sends its three
        // values as named pairs instead of positional ones.
        CreateHttpParam ret_http = GetPostParam(8, "user/register");
        SendProtocol_Mob sp = new SendProtocol_Mob();
        // The three values are copied from GameTempData into a SendProtocol_Mob and then read
        // back, so they must already be in GameTempData before this call.
        sp.operatorvalue = Singleton<GameTempData>.Instance.operatorvalue;
        sp.opToken = Singleton<GameTempData>.Instance.opToken;
        sp.token = Singleton<GameTempData>.Instance.token;
        ret_http.appendParamKeyValue("operatorvalue", sp.operatorvalue);
        ret_http.appendParamKeyValue("opToken", sp.opToken);
        ret_http.appendParamKeyValue("token", sp.token);
        ret_http.setCanReSend(false);
        return ret_http;
    }


    /// <summary>
    /// 用户 游客登录
    /// </summary>
    public static CreateHttpParam GetTouristLogin() {
        CreateHttpParam ret_http = GetPostParam(3, "user/guestLogin");
        SendProtocol_Tourist sp = new SendProtocol_Tourist();
        // The guest id is whatever SYRODOR_Drive.getDeviceID() returns, and it is sent as the only
        // positional parameter.
        sp.guestId = SYRODOR_Drive.getDeviceID();
        ret_http.appendOfAddParam(sp.guestId);
        ret_http.setCanReSend(false);
        return ret_http;
    }

    /// <summary>
    /// 用户 Token 登录
    /// </summary>
    public static CreateHttpParam GetTokenLogin() {
        // Token login adds no body parameters, so the request is identified only by the user id
        // and token headers that GetPostUserTokenParam adds.
        CreateHttpParam ret_http = GetPostUserTokenParam(7, "user/tokenLogin");
        ret_http.setCanReSend(false);
        return ret_http;
    }

    /// <summary>
    /// 用户提现
    /// </summary>
    public static CreateHttpParam GetMoneyLogic(string paramStr) {
        // paramStr passes through the SendProtocol_GetMoney object unchanged and becomes the
        // single positional parameter under key 2400.
        CreateHttpParam ret_http = GetPostUserTokenParam(2400, "order/order");
        SendProtocol_GetMoney sp = new SendProtocol_GetMoney();
        sp.id = paramStr;
        ret_http.appendOfAddParam(sp.id);
        return ret_http;
    }

    /// <summary>
    /// 获得服务器的货币数据
    /// </summary>
    public static CreateHttpParam SendProtocol_GetCurrencyData() {
        CreateHttpParam ret_http = GetPostUserTokenParam(300, "usercoin/getusercoin");
        return ret_http;
    }

    /// <summary>
    /// 获得服务器的离线收益
    /// </summary>
    public static CreateHttpParam SendProtocol_OffLineincome() {
        CreateHttpParam ret_http = GetPostUserTokenParam(302, "usercoin/offlineincome");
        return ret_http;
    }

    /// <summary>
    /// 获得服务器的商品动物信息
    /// </summary>
    public static CreateHttpParam SendProtocol_GetShopData() {
        CreateHttpParam ret_http = GetPostUserTokenParam(100, "usershop/getusershop");
        return ret_http;
    }
    /// <summary>
    /// 获得服务器的动物列表信息
    /// </summary>
    public static CreateHttpParam SendProtocol_GetAnimaColumnlData() {
        CreateHttpParam ret_http = GetPostUserTokenParam(200, "hamster/gethamsterlist");
        return ret_http;
    }
    /// <summary>
    /// 获得服务器的 关卡数据
    /// </summary>
    public static CreateHttpParam SendProtocol_GetStageData() {
        CreateHttpParam ret_http = GetPostUserTokenParam(400, "userbattle/getuserbattleprogress");
        return ret_http;
    }

    /// <summary>
    /// 获得服务器的 烧脑 的数据
    /// </summary>
    public static CreateHttpParam SendProtocol_GetResearchData() {
        CreateHttpParam ret_http = GetPostUserTokenParam(500, "graduateschool/getUserGraduate");
        return ret_http;
    }

    /// <summary>
    /// 设置服务器数据
    /// </summary>
    public static CreateHttpParam SendProtocol_SetCurrencyData(CurrencyType ct) {
        // Only Coin and Match may be set to an absolute value; their current value is read from
        // CurrencySystem at build time and sent after the type number.
        if (ct == CurrencyType.Coin || ct == CurrencyType.Match) {
            CreateHttpParam ret_http = GetPostUserTokenParam(301, "usercoin/updateusercoin");
            ret_http.appendOfAddParam((int)ct);
            ret_http.appendOfAddParam(CurrencySystem.Instance().getCurrencyValueOfProtocol(ct));
            return ret_http;
        } else {
            // Any other currency type is reported through GzBaseDebug.ThrowError, and if that call
            // returns, the method returns null, so callers must check for null.
            GzBaseDebug.ThrowError(" 非 比赛币 或 金币 不能直接赋值" +  ct);
            return null;
        }
        
    }
    /// <summary>
    /// 设置服务器数据 只能增量更改, 这个应该不会长久维护的
    /// </summary>
    public static CreateHttpParam SendProtocol_ChangeCurrencyData(CurrencyType ct, string changeValue) {
        // This is the reverse of SendProtocol_SetCurrencyData: Coin and Match are refused here,
        // and every other type sends changeValue as given.
        if (ct == CurrencyType.Coin || ct == CurrencyType.Match) {
            GzBaseDebug.ThrowError(" 比赛币 或 金币不能增量");
            return null;
        } else {
            // This request uses the same key 301 and path as the absolute setter, so whether the
            // value is absolute or a change shows only in the currency type sent first.
            CreateHttpParam ret_http = GetPostUserTokenParam(301, "usercoin/updateusercoin");
            ret_http.appendOfAddParam((int)ct);
            ret_http.appendOfAddParam(changeValue);
            return ret_http;
        }
    }

    /// <summary>
    /// 替换玩家的商城数据
    /// </summary>
    public static CreateHttpParam SendProtocol_SetShopData(string paramStr = null) {
        CreateHttpParam ret_http = GetPostUserTokenParam(101, "usershop/updateusershop");
        // The encoded default shop data is built on every call; a non-null paramStr then replaces
        // it, and an empty string also replaces it because only null is tested.
        string shop_code = AnimalVarManager.Instance().getDefaultStageAniamlVarSystem().encodeOfURL();
        if (paramStr != null)
        {
            shop_code = paramStr;
        }
        ret_http.appendOfAddParam(shop_code);
        return ret_http;
    }

    /// <summary>
    /// 替换玩家的动物系数
    /// </summary>
    public static CreateHttpParam SendProtocol_SetAnimaColumnlData() {
        CreateHttpParam ret_http = GetPostUserTokenParam(201, "hamster/updatehamsterlist");
        string animalColumnalData = ColumnManager.Instance().getDefaultStageColumnSystem().encodeOfURL();
        // Two positional values are sent, the encoded column data and then the current stage's
        // maximum level, and this order must match the server's reading order.
        ret_http.appendOfAddParam(animalColumnalData);
        ret_http.appendOfAddParam(Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv);
        return ret_http;
    }

    /// <summary>
    /// 获取奖励
    /// </summary>
    public static CreateHttpParam SendProtocol_GetBattleRedReward(int stage_id, int stageSubID = -1) {
        CreateHttpParam ret_http = null;
        // A stageSubID of -1 selects the older path and sends stage_id alone, while any other
        // value selects the New path under the same key 402.
        if (stageSubID == -1) {
            ret_http = GetPostUserTokenParam(402, "userbattle/getBattleReward");
            ret_http.appendOfAddParam(stage_id);
        } else {
            ret_http = GetPostUserTokenParam(402, "userbattle/getBattleRewardNew");
            // The stage and sub-stage are packed into one number: stage 3 with sub-stage 5 gives 3
            // * 100 + 5 = 305. A sub-stage outside 0 to 99 cannot be told apart, because stage 3
            // with sub-stage 100 gives 400, the same as stage 4 with sub-stage 0.
            ret_http.appendOfAddParam(stage_id * 100 + stageSubID);
        }
        return ret_http;
    }

    /// <summary>
    /// 完成一个 stage 增加的数据
    /// </summary>
    public static CreateHttpParam SendProtocol_SetStageData(int forceStageID , int stageSubID) {
        CreateHttpParam ret_http = GetPostUserTokenParam(401, "userbattle/updateuserbattleprogress");
        // A forceStageID of -1 means the current stage id of the default stage is used in its
        // place.
        if (forceStageID == -1) {
            forceStageID = StageTempSystem.Instance().getDefaultStage().curStageID;
        }
        ret_http.appendOfAddParam(forceStageID);
        ret_http.appendOfAddParam(stageSubID);
        // The third value is the default stage's rank value, read when the request is built.
        ret_http.appendOfAddParam(StageTempSystem.Instance().getDefaultStage().defaultRankValue);
        return ret_http;
    }

    /// <summary>
    /// 购买动物
    /// </summary>
    public static CreateHttpParam SendProtocol_BuyPetOfDiamond(int animalID) {
        CreateHttpParam ret_http = GetPostUserTokenParam(800, "usershop/buypet");
        // The animal id is appended directly as the only parameter under key 800.
        ret_http.appendOfAddParam(animalID);
        return ret_http;
    }

    /// <summary>
    /// 研究食用设置数据
    /// </summary>
    public static CreateHttpParam SendProtocol_SetResearchData(BuffType type)
    {
        CreateHttpParam ret_http = GetPostUserTokenParam(501, "graduateschool/updateUserGraduate");
        // The buff enum value is shifted up by one before it is sent, so an enum value of 0 goes
        // out as 1.
        ret_http.appendOfAddParam((int)type+1);
        return ret_http;
    }

    /// <summary>
    /// 请求比赛的活动信息
    /// </summary>
    public static CreateHttpParam SendProtocol_MatchGet() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1100, "matchactivity/getmatch");
        return ret_http;
    }

    /// <summary>
    /// 请求玩家的知道的比赛活动的数据
    /// </summary>
    public static CreateHttpParam SendProtocol_MatchUserGet() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1101, "matchactivity/getusermatchactivity");
        // The match id is read from GameMatchData when the request is built, so it must already be
        // set, or the request carries whatever value that field holds.
        ret_http.appendOfAddParam(Singleton<GameMatchData>.Instance.matchID);
        return ret_http;
    }

    /// <summary>
    /// 获得服务器保存的离线时间
    /// </summary>
    public static CreateHttpParam SendProtocol_MatchOffLineTime() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1103, "matchactivity/getmatchoffline");
        ret_http.appendOfAddParam(Singleton<GameMatchData>.Instance.matchID);
        return ret_http;
    }

    /// <summary>
    ///  设置玩家的比赛活动的数据
    /// </summary>
    public static CreateHttpParam SendProtocol_MatchUserSet(DefaultSystemOfVector vector) {
        CreateHttpParam ret_http = GetPostUserTokenParam(1102, "matchactivity/updateusermatchactivity");
        // Each pair in the vector is appended in index order as a named parameter; an empty vector
        // gives a request that carries only matchId.
        for (int i = 0; i < vector.size(); ++i) {
            KeyValue kv = vector.getKeyValueOfIndex(i);
            ret_http.appendParamKeyValue(kv.getKey(), kv.getValue());
        }
        // matchId is appended after the vector's pairs and converted to a string for the key/value
        // form.
        ret_http.appendParamKeyValue("matchId", Singleton<GameMatchData>.Instance.matchID.ToString());
        return ret_http;
    }

    /// <summary>
    ///  获得服务器端的任务数据
    /// </summary>
    public static CreateHttpParam SendProtocol_TaskGet() {
        CreateHttpParam ret_http = GetPostUserTokenParam(600, "usertask/getusertask");
        return ret_http;
    }

    /// <summary>
    ///  设置服务器端的任务数据
    /// </summary>
    public static CreateHttpParam SendProtocol_TaskSet(TaskSubType tst) {
        CreateHttpParam ret_http = GetPostUserTokenParam(601, "usertask/updateusertask");
        // The task subtype is sent as its integer enum value.
        ret_http.appendOfAddParam((int)tst);
        return ret_http;
    }

    /// <summary>
    ///  领取喂食的任务数据
    /// </summary>
    public static CreateHttpParam SendProtocol_TaskReseive(int task_id) {
        CreateHttpParam ret_http = GetPostUserTokenParam(602, "usertask/recevietask");
        ret_http.appendOfAddParam(task_id);
        return ret_http;
    }

    /// <summary>
    ///  获得服务器端的活动数据
    /// </summary>
    public static CreateHttpParam SendProtocol_GetUserActivity() {
        CreateHttpParam ret_http = GetPostUserTokenParam(610, "useractivity/getuseractivity");
        return ret_http;
    }

   
    /// <summary>
    ///  领取活动奖励
    /// </summary>
    public static CreateHttpParam SendProtocol_GetUserActivityReward(int num,int isAD) {
        // The order is num first and then isAD, an integer flag that is sent as given.
        CreateHttpParam ret_http = GetPostUserTokenParam(611, "useractivity/updateuseractivity");
        ret_http.appendOfAddParam(num);
        ret_http.appendOfAddParam(isAD);
        return ret_http;
    }

   /// <summary>
   /// 合成宠物
   /// </summary>
   /// <returns></returns>
    public static CreateHttpParam Sendprotocol_GetSynthesispet() {
        CreateHttpParam ret_http = GetPostUserTokenParam(202, "hamster/synthesispet");
        return ret_http;
    }

    /// <summary>
    /// 请求获得排行榜的数据
    /// </summary>
    public static CreateHttpParam SendProtocol_GetUserMatchRankInfo() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1200, "rank/getMatchRank");
        return ret_http;
    }


    /// <summary>
    /// 领取比赛排行的奖励
    /// </summary>
    public static CreateHttpParam SendProtocol_GetMatchReward(){
        CreateHttpParam ret_http = GetPostUserTokenParam(1201, "rank/getMatchReward");
        return ret_http;
    }

    /// <summary>
    /// 获得比赛的排名
    /// </summary>
    public static CreateHttpParam SendProtocol_GetMatchRank() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1202, "rank/matchRank");
        return ret_http;
    }

    /// <summary>
    /// 更新比赛的进度
    /// </summary>
    public static CreateHttpParam SendProtocol_UpdateMatchProgress() {
        // This uses the same rank/matchRank path as SendProtocol_GetMatchRank; only the key 1203
        // and the appended progress value differ between them.
        CreateHttpParam ret_http = GetPostUserTokenParam(1203, "rank/matchRank");
        // The match stage progress is converted to a string before it is appended.
        ret_http.appendOfAddParam(StageTempSystem.Instance().getMatchStage().getProtocolProgress().ToString());
        return ret_http;
    }

    /// <summary>
    /// 获得前十名
    /// </summary>
    public static CreateHttpParam SendProtocol_GetFrontMatchRank() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1205, "rank/previousMatchRank");
        return ret_http;
    }
    /// <summary>
    /// 获得combo排行榜数据
    /// </summary>
    public static CreateHttpParam SendProtocol_GetComboRank() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1204, "rank/rank");
        return ret_http;
    }




    public static CreateHttpParam SendProtocol_GetOffLineTime() {
        // Reads the offline time with key 1300; SendProtocol_GetOffLineTimeOfBackRun hits the same
        // path under key 1305, so the two requests differ only in their key.
        CreateHttpParam ret_http = GetPostUserTokenParam(1300, "userdata/getUserOfflineTime");
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_GetOffLineTimeOfBackRun() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1305, "userdata/getUserOfflineTime");
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_GetUserData() {
        // Fetches the user data with key 1304 and no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(1304, "userdata/getUserData");
        return ret_http;
    }


    public static CreateHttpParam SendProtocol_SyncUserData() {
        // Sync request with key 1306 that sends no body parameters, only the headers.
        CreateHttpParam ret_http = GetPostUserTokenParam(1306, "userdata/syncUserData");
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_GetUserCurDayData() {
        // Fetches the current day's data with key 1301.
        CreateHttpParam ret_http = GetPostUserTokenParam(1301, "userdata/getUserDayData");
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_SetUserCurDayData(int key , int value) {
        // Sends one day-data entry as two positional integers, the key first and the value second.
        CreateHttpParam ret_http = GetPostUserTokenParam(1302, "userdata/updateUserDayData");
        ret_http.appendOfAddParam(key);
        ret_http.appendOfAddParam(value);
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_UserSign() {
        // Sign-in request with key 1303 and no parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(1303, "userdata/userSign");
        return ret_http;
    }

    /// <summary>
    /// 获得玩家可以转盘的次数
    /// </summary>
    public static CreateHttpParam SendProtocol_GetTurnTableCount() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1404, "ad/getTurnTableCount");
        return ret_http;
    }

    /// <summary>
    /// 玩家进行 转盘抽奖
    /// 参数1 :  1 免费token 2 广告token 3 付费token
    /// </summary>
    public static CreateHttpParam SendProtocol_Turntable(int type , int protocol_id = 1400) {
        // protocol_id defaults to 1400, so a caller can send the same turntable path under a
        // different key; type is the only body parameter.
        CreateHttpParam ret_http = GetPostUserTokenParam(protocol_id, "ad/turntable");
        ret_http.appendOfAddParam(type);
        return ret_http;
    }

    /// <summary>
    /// 玩家对广告行为请求增加次数
    /// 参数1 :  触发类型
    /// </summary>
    public static CreateHttpParam SendProtocol_LookAD(int type) {
        // The trigger type is sent as the only parameter under key 1401.
        CreateHttpParam ret_http = GetPostUserTokenParam(1401, "ad/addCount");
        ret_http.appendOfAddParam(type);
        return ret_http;
    }

    /// <summary>
    /// 向服务器请求获得广告的个数
    /// </summary>
    public static CreateHttpParam SendProtocol_GetADCount() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1403, "ad/getAdCount");
        return ret_http;
    }

    /// <summary>
    /// 获得大厅最后一次的uuid
    /// </summary>
    public static CreateHttpParam SendProtocol_GetADUUID() {
        // Fetch request with key 1405 and no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(1405, "ad/getAdTransId");
        return ret_http;
    }

    /// <summary>
    /// 设置大厅最后一次的uuid
    /// </summary>
    public static CreateHttpParam SendProtocol_UpdateADUUID() {
        CreateHttpParam ret_http = GetPostUserTokenParam(1406, "ad/updateAdTransId");
        // The value 0 is always the single parameter; this method takes no arguments.
        ret_http.appendOfAddParam(0);
        return ret_http;
    }

    /// <summary>
    /// 积分购买奖励物品
    /// </summary>
    public static CreateHttpParam SendProtocolScoreBuy(int showID , int goodsId) {
        // showID is sent before goodsId, in the same order as the arguments.
        CreateHttpParam ret_http = GetPostUserTokenParam(1501, "shop/buy");
        ret_http.appendOfAddParam(showID);
        ret_http.appendOfAddParam(goodsId);
        return ret_http;
    }


    /// <summary>
    /// 请求更新加速类型
    /// </summary>
    public static CreateHttpParam SendProtocol_UpdateQuickLogic(int mode , int type) {
        // type is appended before mode, the reverse of the argument order, so swapping these lines
        // changes what the server receives.
        CreateHttpParam ret_http = GetPostUserTokenParam(1601, "userspeed/updateuserspeed");
        ret_http.appendOfAddParam(type);
        ret_http.appendOfAddParam(mode);
        return ret_http;
    }

    /// <summary>
    /// 请求获得加速类型
    /// </summary>
    public static CreateHttpParam SendProtocol_GetQuickLogic(int type) {
        // Only the type is sent, under key 1602.
        CreateHttpParam ret_http = GetPostUserTokenParam(1602, "userspeed/getuserspeed");
        ret_http.appendOfAddParam(type);
        return ret_http;
    }

    /// <summary>
    /// 分享领取红包的请求
    /// </summary>
    public static CreateHttpParam SendProtocol_GetShareRedInfo() {
        // Key 1800 with no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(1800, "bonus/bonusdetail");
        return ret_http;
    }


    /// <summary>
    /// 获得分享红包的倒计时数据
    /// </summary>
    public static CreateHttpParam SendProtocol_GetBonuscountdown() {
   
        // Key 1802 with no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(1802, "bonus/bonuscountdown");
        return ret_http;
    }


    /// <summary>
    /// 获取邀请好友的信息
    /// </summary>
    public static CreateHttpParam SendProtocol_GetInvitationLog() {
        // Key 1900 with no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(1900, "invitation/getinvitationlist");
        return ret_http;
    }

    /// <summary>
    /// 给服务器发送邀请的信息
    /// </summary>
    public static CreateHttpParam SendProtocol_AddInvitation(string recommendid) {
        // The recommender id is passed through as a string, the only parameter under key 1901.
        CreateHttpParam ret_http = GetPostUserTokenParam(1901, "invitation/addinvitation");
        ret_http.appendOfAddParam(recommendid);
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_ThousandFund() {
        // Key 2000 with no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(2000, "donation/thousandfund");
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_GetUserDonation() {
        // Key 2001 with no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(2001, "donation/getuserdonation");
        return ret_http;
    }

    public static CreateHttpParam SendProtocol_UserDonation(int useNum) {
        // The amount is sent as the only parameter under key 2002.
        CreateHttpParam ret_http = GetPostUserTokenParam(2002, "donation/userdonation");
        ret_http.appendOfAddParam(useNum);
        return ret_http;
    }

    /// <summary>
    /// 请求手机活动信息
    /// </summary>
    public static CreateHttpParam SendProtocol_GetPhoneActivityData() {
        // Key 2100 with no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(2100, "phoneActivity/getPhoneActivityData");
        return ret_http;
    }
    
    /// <summary>
    /// 签到
    /// </summary>
    public static CreateHttpParam SendProtocol_Sign() {
        // Key 2101 with no body parameters, separate from the key 1303 sign request.
        CreateHttpParam ret_http = GetPostUserTokenParam(2101, "phoneActivity/sign");
        return ret_http;
    }


    /// <summary>
    /// 手机活动转盘
    /// </summary>
    public static CreateHttpParam  SendProtocol_WinPhoneTurnTable() {
        // Key 2102, using the turntable path of the phone activity.
        CreateHttpParam ret_http = GetPostUserTokenParam(2102, "phoneActivity/turntable");
        return ret_http;
    }

    /// <summary>
    /// 奖池记录
    /// </summary>
    public static CreateHttpParam SendProtocol_RecordList() {
        // Key 2200 with no body parameters.
        CreateHttpParam ret_http  = GetPostUserTokenParam(2200, "usercoin/recordlist");
        return ret_http;
    }

    /// <summary>
    /// 公告协议
    /// </summary>
    public static CreateHttpParam SendProtocol_GetAnnounceList() {
        // Key 2300 with no body parameters.
        CreateHttpParam ret_http = GetPostUserTokenParam(2300, "announce/getAnnounceList");
        return ret_http;
    }



    /// <summary>
    /// 获取一个测试的协议的参数
    /// </summary>
    public static CreateHttpParam GetTestExtra(string extra) {
        // This request is built with the bool constructor instead of a path and gets no key or
        // headers; testAD is set, and extra is appended straight to paramContent, bypassing
        // appendOfAddParam.
        CreateHttpParam ret_http = new CreateHttpParam(false);
        ret_http.testAD = true;
        ret_http.paramContent.Append(extra);
        return ret_http;
    }

   

    /// <summary>
    /// 获得版本号
    /// </summary>
    public static CreateHttpParam GetServerExamineGameVer() {
        CreateHttpParam ret_http = null;
        if (!NetBaseManager.is_out_line) {
            ret_http = GetPostParam(999, "iosclientver");
        } else {
            ret_http = GetPostParam(999, "iosclientver");
        }
        // The base path is replaced with a fixed file host and GET is used, so the path
        // "iosclientver" names a file fetched from that host.
        ret_http.force_http_path = "http://files.example/android/";
        ret_http.isPost = false;
        return ret_http;
    }

    public static CreateHttpParam GetServerExamineGameVerOfSuccessPath() {
        // Builds the same key-999 GET request as GetServerExamineGameVer without testing
        // is_out_line.
        CreateHttpParam ret_http = GetPostParam(999, "iosclientver");
        ret_http.force_http_path = "http://files.example/android/";
        ret_http.isPost = false;
        // This is logged at error level on every call, so it appears even when the console shows
        // only errors.
        UnityEngine.Debug.LogError("获取服务器版本号");
        return ret_http;
    }

    /// <summary>
    /// 获得热更新的文件数据
    /// </summary>
    public static CreateHttpParam GetHotDownData(string fileName) {
        string test_str = fileName;
        // The file name itself becomes the request path under key 998, with no headers.
        CreateHttpParam ret_http = GetPostParam(998, test_str);
        // The base path comes from ProtocolConstant for the current channel, and isPost is set to
        // false, so the file is fetched with GET from that location.
        ret_http.force_http_path = ProtocolConstant.GetCurChannelHotDownLoadPath();
        ret_http.isPost = false;
        UnityEngine.Debug.LogError("获得资源文件");
        return ret_http;
    }

    /// <summary>
    /// 返回一个没有携带参数的协议头
    /// </summary>
    /// <returns></returns>
    public static CreateHttpParam GetEmpty() {
        // Key 0 with an empty path and no headers, so nothing is added beyond what the
        // CreateHttpParam constructor sets.
        return GetPostParam(0,"");
    }

  

   

    #endregion


}


public class SendProtocol_AddADCount : BaseSendProtocolData {
    
}

public class SendProtocol_BuyAnimalOfDiamond : BaseSendProtocolData {
    public int petid;
}

public class SendProtocol_MatchGet : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}

/// <summary>
/// Holds the device id in GetTouristLogin before it is appended.
/// </summary>
public class SendProtocol_Tourist : BaseSendProtocolData {
    public string guestId;
}

/// <summary>
/// Used by both GetWxLogin and BangdingWx to hold the WeChat code read from the login data.
/// </summary>
public class SendProtocol_WX : BaseSendProtocolData {
    public string code;
}


/// <summary>
/// Holds the three values that MobileLogin copies from GameTempData and sends as named pairs.
/// </summary>
public class SendProtocol_Mob : BaseSendProtocolData
{
    public string operatorvalue;
    public string opToken;
    public string token;
}

/// <summary>
/// Holds the paramStr passed to GetMoneyLogic before it is appended.
/// </summary>
public class SendProtocol_GetMoney : BaseSendProtocolData
{
    public string id;
}








//事务类
public class SendProtocol_WXRegister : BaseSendProtocolData {
    public string code;
}
public class SendProtocolData_DeviceLogin : BaseSendProtocolData {
    public string phonenum;//设备信息
    public string code;//验证码
}
public class SendProtocolData_Register : BaseSendProtocolData {
    public string phonenum;
    public string code;//验证码md5
}
public class SendProtocolData_WXLogin : BaseSendProtocolData {
    public string code;
}
