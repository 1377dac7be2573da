/*
 * Handles every HTTP protocol response the client receives. subHandleLogic first looks for a
 * server-side dialog message and then routes each response to one handleOf method by its integer
 * key. The handlers share one pattern: on a transport error they show a debug tip, and most of
 * them stop there. On success they map the JSON body with LitJson into a Protocol_* object, copy
 * its fields into singletons such as GameServerData, GameTempData and CurrencySystem, then refresh
 * red dots or trigger GzEventManager events so the UI can redraw. Two bulk handlers do not process
 * their sub-protocols here; they split them out and add them to handleList. During loading, every
 * handled key is also announced through an HTTP_GET_PROTOCOL event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NetManagerSubLogic : NetBaseManager
{
    /// <summary>
    /// Runs the base handling first, then checks for a server dialog, then dispatches by key, and
    /// finally notifies loading listeners. A response whose key matches no case still reaches the
    /// loading notification.
    /// </summary>
    public override void subHandleLogic(CreateHttpParam param)
    {

        base.subHandleLogic(param);

        // Records whether the server already showed a dialog for this response. Only
        // handleOfGetMoney receives it, and uses it to hold back its own tips so the player does
        // not get two messages.
        bool beDialog = false;
        // The probe is wrapped so that a body that is not JSON, or that does not fit
        // BaseProtocolContent, throws here and is swallowed. In that case beDialog stays false and
        // dispatch goes on as usual.
        try
        {
            if (param.receiveContent != null)
            {
                // Every body is parsed once as BaseProtocolContent just to read msgFlag and msg.
                // The specific handler parses the same text again into its own type.
                BaseProtocolContent fromJson = LitJson.JsonMapper.ToObject<BaseProtocolContent>(param.receiveContent);
                if (fromJson.msgFlag)
                {
                    beDialog = true;
                    UI_PublicDialog.Open(fromJson.msg);
                }
            }
        }
        catch (System.Exception)
        {

        }
        // Keys 2, 3, 4, 7, 8 and 10 are matched as literal numbers. All other keys come from
        // ProtocolKeyDefine and must be compile-time constants to be allowed as case labels. Two
        // labels with equal values would not compile.
        switch (param.getKeyOfInt())
        {
            case 2:handleOfWXLogin(param);break;
            case 4: handleOfBingdingLogin(param); break;
            case 8: handleOfMobileLogin(param); break;
            case 3: handleOfTouristLogin(param); break;
            case 7: handleOfTokenLogin(param); break;
            case 10: handleOf10(param); break;
            case ProtocolKeyDefine.CURRENCY_GET: handleOfCurrencyGet(param); break;
            case ProtocolKeyDefine.SHOP_GET: handleOfShopGet(param); break;
            case ProtocolKeyDefine.ANIMALCOLUMN_GET: handleOfAnimalColumnGet(param); break;
            case ProtocolKeyDefine.STAGE_GET: handleOfStageGet(param); break;
            case ProtocolKeyDefine.RESEARCH_GET: handleOfResearchGet(param); break;
            case ProtocolKeyDefine.CURRENCY_SET: handleOfCurrencySet(param); break;
            case ProtocolKeyDefine.SHOP_SET: handleOfShopSet(param); break;
            case ProtocolKeyDefine.ANIMALCOLUMN_SET: handleOfAnimalColumnSet(param); break;
            case ProtocolKeyDefine.STAGE_SET: handleOfStageSet(param); break;
            case ProtocolKeyDefine.STAGE_SET_DEFAULT_BOSS_REDREWARD: handleOfGetDefaultBattleStageRedReward(param); break;
            case ProtocolKeyDefine.RESEARCH_SET: handleOfResearchSet(param); break;
            case ProtocolKeyDefine.SHOP_DIAMOND_ANIMAL_BUY: handleOfBuyAnimalDiamond(param); break;
            case ProtocolKeyDefine.MATCH_GET: handleOfMatchGet(param); break;
            case ProtocolKeyDefine.USER_CUR_MATCH_DATA_GET: handleOfMatchUserGet(param); break;
            case ProtocolKeyDefine.USER_CUR_MATCH_OFFLINE_TIME: handleOfMatchOffLineTime(param); break;
            case ProtocolKeyDefine.USER_CUR_MATCH_DATA_SET: handleOfMatchUserSet(param); break;
            case ProtocolKeyDefine.TASK_GET: handleOfTaskGet(param); break;
            case ProtocolKeyDefine.TASK_UPDATE: handleOfTaskUpdate(param); break;
            case ProtocolKeyDefine.TASK_GETREWARD: handleOfTaskGetReward(param); break;
            case ProtocolKeyDefine.ACTIVE_GET: handleOfActiveGet(param); break;
            case ProtocolKeyDefine.ACTIVE_GETREWARD: handleOfActiveGetReward(param); break;
            case ProtocolKeyDefine.ANIMALCOLUMN_GET_UPLV_PET: handleOfGetUpLvPet(param); break;
            case ProtocolKeyDefine.USER_MATCH_RANK_GET: handleOfGetUserMatchRankInfo(param); break;
            case ProtocolKeyDefine.MATCH_GET_REWARD: handleOfGetMatchReward(param); break;
            case ProtocolKeyDefine.MATCH_RANK_GET: handleOfGetMatchRank(param); break;
            case ProtocolKeyDefine.MATCH_UPDATE: handleOfUpdateMatchRank(param); break;
            case ProtocolKeyDefine.COMBO_RANK_GET: handleOfGetComboRank(param); break;
            case ProtocolKeyDefine.MATCH_FRONT_RANK_GET: handleOfGetMatchFrontRank(param); break;
            case ProtocolKeyDefine.OFF_LINE_DATA_GET: handleOfGetOffLine(param); break;
            case ProtocolKeyDefine.OFF_LINE_DATA_BACK_GET: handleOfGetOffLineOfBackRun(param); break;
            case ProtocolKeyDefine.SIGN_DATA_GET: handleOfGetUserCurDayData(param); break;
            case ProtocolKeyDefine.SIGN_DATA_SET: handleOfSetUserCurDayData(param); break;
            case ProtocolKeyDefine.USER_DATA_GET: handleOfGetUserData(param); break;
            case ProtocolKeyDefine.syncUserData: handleOfSyncUserData(param); break;
            case ProtocolKeyDefine.SIGN_ADD: handleOfUserSign(param); break;
            case ProtocolKeyDefine.TURNTABLE_TURN_GET: handleOfTurn(param); break;
            case ProtocolKeyDefine.TURNTABLE_TURN_EXT: handleOfGetTurnCount(param); break;
            case ProtocolKeyDefine.TURNTABLE_ADD_COUNT: handleOfLookAD(param); break;
            case ProtocolKeyDefine.TURNTABLE_AD_GET: handleOfGetADCount(param); break;
            case ProtocolKeyDefine.QUICK_GET: handleOfGetQuickData(param); break;
            case ProtocolKeyDefine.QUICK_ADD: handleOfUpdateData(param); break;
            case ProtocolKeyDefine.SHARE_RED_INFO_GET:handleOfGetShareRedInfo(param);break;
            case ProtocolKeyDefine.LUCK_DRAW:handleOfLuckDraw(param);break;
            case ProtocolKeyDefine.SHARE_RED_COUNTDOWN_TIME: handleOfShareRedCountdownTime(param); break;
            case ProtocolKeyDefine.INVITATION_LOG_GET:handleOfGetInvitationLog(param);break;
            case ProtocolKeyDefine.THOUSAND_FUND_GET: handleOfThousandFund(param); break;
            case ProtocolKeyDefine.USER_DONATION_GET: handleOfGetUserDonation(param); break;
            case ProtocolKeyDefine.INVITATION_ADD:handleOfAddInvitation(param);break;
                
            case ProtocolKeyDefine.PHONE_ACTIVITY_DATA_GET: handleOfGetPhoneActivityData(param); break;
            case ProtocolKeyDefine.WIN_PHONE_SIGN: handleOfWinPhoneSign(param); break;
            case ProtocolKeyDefine.WIN_PHONE_TURNTABLE_TURN: handleOfWinPhoneTurntable(param); break;

            case ProtocolKeyDefine.RECORD_LIST_GET: handleOfRecordList(param); break;
            // This is the only handler that also gets beDialog, so it can avoid showing a second
            // tip over the dialog that was opened above.
            case ProtocolKeyDefine.GET_MONEY: handleOfGetMoney(param, beDialog); break;
            case ProtocolKeyDefine.UPDATE_AD_UUID: handleOfUpdateADUUID(param); break;
            case ProtocolKeyDefine.FLOAT_ANNOUNCE:handleOfAnnounce(param);break;

            case ProtocolKeyDefine.SERVER_EXAMINE_VER: handleOfServerExamineVer(param); break;
            case ProtocolKeyDefine.SERVER_HOT_DOWN_FILE: handleOfGetHotDownFile(param); break;

        }
        // Load states are compared as integers, so every state whose value is at or below
        // LST_JOIN_GAME_SCENE counts as still loading. The event fires after the handler has run,
        // so listeners already see the updated data. It fires on error responses too.
        if ((int)SingletonMono<GameSta>.Instance.loadSta <= (int)LoadStaType.LST_JOIN_GAME_SCENE)
        {
            GzEventManager.Instance().triggerEvent(IxrerenMessageType.HTTP_GET_PROTOCOL, GzEventParam.GetParam(param.getKeyOfInt()));
        }

    }


    /// <summary>
    /// Token login. It differs from the other login handlers only in the log text and in passing
    /// the literal 2 as loginType. handleOfLogin reads that value as "do not overwrite the stored
    /// login type".
    /// </summary>
    public void handleOfTokenLogin(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("token登录返回");
        sb.append(param.receiveContent);
        // On a transport error there is no login attempt and no LoginError call. Only a debug tip
        // appears, and the log line is still written at the end.
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            // The token response uses the same shape as WeChat login, Protocol_WXLogin, so all
            // these logins hand the same Protocol_Data_Login to handleOfLogin.
            Protocol_WXLogin data = LitJson.JsonMapper.ToObject<Protocol_WXLogin>(param.receiveContent);
            sb.append(data.encode());

            // A code of 0 means the server accepted the login. Any other code sends the login UI
            // into its error state.
            if (data.code == 0)
            {
                handleOfLogin(data.data, 2);

            }
            else
            {
                UI_Login.LoginError();
            }
        }
        Debug.Log(sb.getMessage());
    }
    
    /// <summary>
    /// WeChat login. On a zero code it runs the shared success path with LT_WX as the login type,
    /// and on any other code it calls UI_Login.LoginError.
    /// </summary>
    public void handleOfWXLogin(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("微信登录返回");
        sb.append(param.receiveContent);
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            Protocol_WXLogin data = LitJson.JsonMapper.ToObject<Protocol_WXLogin>(param.receiveContent);
            sb.append(data.encode());

            if (data.code == 0)
            {
                handleOfLogin(data.data, LoginType.LT_WX);
                
            }
            else
            {
                UI_Login.LoginError();
            }
        }
        Debug.Log(sb.getMessage());

    }
    /// <summary>
    /// Binds a WeChat account to the current user. It does not log in again; it only stores the
    /// returned WeChat info.
    /// </summary>
    public void handleOfBingdingLogin(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("绑定微信返回");
        sb.append(param.receiveContent);
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            // Unlike WeChat and mobile login, this handler returns straight away on error, so the
            // final log call is never reached on that path.
            return;
        }
        Protocol_WXBinding data = LitJson.JsonMapper.ToObject<Protocol_WXBinding>(param.receiveContent);
      
        if (data.code == 0)
        {
            Debug.LogError("微信绑定成功==========");
            // The new WeChat info replaces the stored one and is saved to local storage before
            // USER_DATA_UPDATE fires. Listeners therefore read the persisted values.
            Singleton<GameServerData>.Instance.gsLoginData.wxInfo = data.data;
            Singleton<GameServerData>.Instance.gsLoginData.saveLocalData();
            GzEventManager.Instance().triggerEvent(IxrerenMessageType.USER_DATA_UPDATE);
        }
        else
        {
            // A non-zero code shows a "binding WeChat failed" tip. The stored WeChat info is left
            // as it was.
            UI_Tips.ShowTips("绑定微信失败");
        }

    }

    /// <summary>
    /// Mobile login. It follows the same flow as WeChat login and passes LT_MOBILE, so that type is
    /// what gets saved as the login type.
    /// </summary>
    public void handleOfMobileLogin(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("手机登录返回");
        sb.append(param.receiveContent);
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            Protocol_WXLogin data = LitJson.JsonMapper.ToObject<Protocol_WXLogin>(param.receiveContent);
            sb.append(data.encode());

            if (data.code == 0)
            {
                handleOfLogin(data.data, LoginType.LT_MOBILE);

            }
            else
            {
                UI_Login.LoginError();
            }
        }
        Debug.Log(sb.getMessage());

    }
    /// <summary>
    /// Tourist login. The response is parsed as Protocol_Tourist, but its data field is still
    /// handed to the shared success path as login data.
    /// </summary>
    public void handleOfTouristLogin(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("游客登录返回");
        sb.append(param.receiveContent);
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_Tourist data = LitJson.JsonMapper.ToObject<Protocol_Tourist>(param.receiveContent);
        sb.append(data.encode());

        if (data.code == 0)
        {
            // Tourist logins are saved with MOBILE_HISTORY_LOGIN as their login type, not with a
            // separate tourist type.
            handleOfLogin(data.data, LoginType.MOBILE_HISTORY_LOGIN);

        }
        else
        {
            UI_Login.LoginError();
        }

    }
    /// <summary>
    /// 处理登录相关的方法
    /// </summary>
    /// <param name="loginData"></param>
    public void handleOfLogin(Protocol_Data_Login loginData, int loginType)
    {
        // Shared success path for every login type. The steps are ordered: credentials first, then
        // the guide flag, WeChat info, counters and saving, then the success event, and after that
        // the SDK and analytics calls that depend on the user being known.
        StringBuffer sb = new StringBuffer();
        sb.append("共公登录成功逻辑开始");

        sb.append("设置token 与useid");
        ABS_SYRODOR_TK.TKEvent("登录成功");
        //先把token与用户ID设置了
        Singleton<GameServerData>.Instance.gsLoginData.token = loginData.token;
        // The token and user id are set before anything else, so the SDK and reporting calls below
        // run for the new user.
        Singleton<GameServerData>.Instance.gsLoginData.userId = loginData.userId;
        // The guide is switched on only on the very first login, when loginCount is 1. For
        // example, a count of 1 turns it on and a count of 5 turns it off.
        if (loginData.loginCount == 1)
        {
            //设置引导开关为开
            GuideLogic.SetGuide(true);
        }
        else
        {
            //设置引导开关为关
            GuideLogic.SetGuide(false);
        }
        // When the FORCE_GUIDE test flag is set, it overrides the decision above and turns the
        // guide on for every login.
        if (GzTest.FORCE_GUIDE)
        {
            GuideLogic.SetGuide(true);
        }

        //如果有微信信息则设置微信信息
        if (loginData.wxUserInfo != null)
        {
            sb.append("设置微信信息");
            Singleton<GameServerData>.Instance.gsLoginData.wxInfo = loginData.wxUserInfo;

            // The head texture check runs after wxInfo has been replaced, so it works from the new
            // account's WeChat info. With no WeChat info, neither step runs.
            Singleton<GameServerData>.Instance.checkHeadTexture();
        }

        //保存新登录次数
        Singleton<GameServerData>.Instance.gsLoginData.loginCount = loginData.loginCount;
        // newuserflag equal to 1 marks a user who registered today. Any other value, including 0,
        // leaves isCurDayReg false.
        Singleton<GameServerData>.Instance.gsLoginData.isCurDayReg = loginData.newuserflag == 1;
        // A loginType of 2 is what token login passes. In that case the previously saved login
        // type is kept, so the next automatic login knows which method was used before.
        if (loginType != 2)
        {
            Singleton<GameServerData>.Instance.gsLoginData.loginType = loginType;
        }
        // Saving happens once, after every field above is set, so local storage never holds a
        // half-updated login record.
        Singleton<GameServerData>.Instance.gsLoginData.saveLocalData();
        sb.append("保存用户基本信息到本地");
        //产生登录成功事件
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.HTTP_LOGIN_SUCCESS);
        sb.append("产生登录成功事件");

        sb.append("隐藏遮挡");

        // These SDK, video and install checks run only after the success event, once the user id
        // has been stored.
        SYRODOR_SDK.SetADUserID();
        AndroidGameManager.InitVideoToponLoigc(true);
       

        Singleton<GameServerData>.Instance.checkOpenInstall();

    
        // Registration is reported only when loginCount is 1. The login report below runs on every
        // successful login.
        if (loginData.loginCount == 1)
        {
            SYRODOR_ReYun.UserRegister();
            HZ_Logic.sendReg();
        }
    
        SYRODOR_ReYun.UserLogin();
        HZ_Logic.sendLogin(true);
        // CheckTestUserID runs last, after the user id and every other login field are in place.
        GameLogic.CheckTestUserID();
    }




    /// <summary>
    /// Loads the player's balances from the server and overwrites the local values for coin,
    /// diamonds, score and red packet.
    /// </summary>
    public void handleOfCurrencyGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取货币协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        // Logs the raw body as an error-level message, so the balances appear in the log even on a
        // normal success.
        Debug.LogError(param.receiveContent);
        Protocol_CurrencyGet data = LitJson.JsonMapper.ToObject<Protocol_CurrencyGet>(param.receiveContent);

        // The bouns field is stored as the player's own share-red value, separate from the
        // currency types set below.
        Singleton<GameShareRedData>.Instance.selfShareRedData.self_share_red_value = data.data.bouns;

        // Coin is set from a string field (coinStr), while the other currencies come from their
        // own fields.
        CurrencySystem.Instance().setValueOfType(CurrencyType.Coin, data.data.coinStr);
        CurrencySystem.Instance().setValueOfType(CurrencyType.Diamonds, data.data.diamond);
        CurrencySystem.Instance().setValueOfType(CurrencyType.Score, data.data.matchCoin);
        CurrencySystem.Instance().setValueOfType(CurrencyType.RedPacket, data.data.redpacket);
        // Only the red-packet UI refresh is triggered here, even though all four balances change.
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.UI_UPADTE_REDPACK);
    }

    /// <summary>
    /// Restores the default stage's animal variable system. The server sends it as a JSON string
    /// inside the response, so it takes a second parse.
    /// </summary>
    public void handleOfShopGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取商城(变量动物)协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_ShopGet data = LitJson.JsonMapper.ToObject<Protocol_ShopGet>(param.receiveContent);
        AnimalVarSystem system = null;
        // With no data on the server, for example for a new player, a fresh AnimalVarSystem for
        // SMT_DEFAULT is built. The writer below then always receives an object.
        if (data.data == null)
        {
            data.data = new Protocol_Data_ShopGet();
            system = new AnimalVarSystem(StageModeType.SMT_DEFAULT);
        }
        else
        {
            // user_shopcontent is itself a JSON document. It is turned directly into an
            // AnimalVarSystem.
            system = LitJson.JsonMapper.ToObject<AnimalVarSystem>(data.data.user_shopcontent);

        }
        // The loaded or fresh system is written into the existing default-stage system, rather
        // than that system being replaced.
        AnimalVarManager.Instance().getDefaultStageAniamlVarSystem().writeDataOfVarSystem(system);

    }
    /// <summary>
    /// Restores the default stage's animal column data and its maximum level. Like the shop data,
    /// the column data comes as embedded JSON.
    /// </summary>
    public void handleOfAnimalColumnGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取动物栏协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_AnimalColumnGet data = LitJson.JsonMapper.ToObject<Protocol_AnimalColumnGet>(param.receiveContent);
        ColumnSystem system = null;
        // With no data, an error is logged and an empty ColumnSystem is used. maxlev is then read
        // from a freshly built data object, so it holds that type's default value.
        if (data.data == null)
        {
            data.data = new Protocol_Data_AnimalColumnGet();
           Debug.LogError("数据错误");
            system = new ColumnSystem();
        }
        else
        {
            system = LitJson.JsonMapper.ToObject<ColumnSystem>(data.data.user_content);

        }
        // The maximum level is set before the column data is written.
        Singleton<GameTempData>.Instance.getDefaultStageTempItem().setMaxLv(data.data.maxlev);
        ColumnManager.Instance().getDefaultStageColumnSystem().writeDataOfVarSystem(system);

    }
    /// <summary>
    /// Restores the default stage's current stage, its highest reached stage and its rank, then
    /// asks rank displays to refresh.
    /// </summary>
    public void handleOfStageGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取关卡协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_StageGet data = LitJson.JsonMapper.ToObject<Protocol_StageGet>(param.receiveContent);
        // Missing data is replaced by a fresh object, so the stage setters below receive that
        // type's default values instead of throwing.
        if (data.data == null)
        {
            data.data = new Protocol_Data_StageGet();

        }

        // The current stage is set from battle_level with a second argument of 1, and the highest
        // stage is set separately from battle_level_progress.
        StageTempSystem.Instance().getDefaultStage().setStageID(data.data.battle_level, 1);
        StageTempSystem.Instance().getDefaultStage().setMaxStageID(data.data.battle_level_progress);


        StageTempSystem.Instance().getDefaultStage().defaultRankValue = data.data.ranking;
        sb.append("普通模式排名" + StageTempSystem.Instance().getDefaultStage().defaultRankValue);

        // The rank event fires after defaultRankValue is stored, so rank listeners read the new
        // rank.
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.UPDATE_RANK_INFO);

    }
    /// <summary>
    /// Restores the level of each research buff. Each server field maps to one BuffType; for
    /// example strike maps to BT_CRIT, synthesis to BT_LUCK_COMBO and moneyup to BT_PRODUCE.
    /// </summary>
    public void handleOfResearchGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取研究所协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_ResearchGet data = LitJson.JsonMapper.ToObject<Protocol_ResearchGet>(param.receiveContent);
        // Missing data becomes a fresh object, so every buff is then set from that type's default
        // values.
        if (data.data == null)
        {
            data.data = new ProtocolData_ResearchGet();
        }
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_ATTACK, data.data.attack);
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_BLOOD, data.data.hp);
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_DAMAGE_REDUCTION, data.data.defense);
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_CRIT, data.data.strike);
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_LUCK_COMBO, data.data.synthesis);
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_RETAIN_ROLE, data.data.retain);
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_OFF_LINE, data.data.offlineRevenue);
        Singleton<BattleResearchVarData>.Instance.setLv(BuffType.BT_PRODUCE, data.data.moneyup);

    }
    /// <summary>
    /// Confirms a currency update. Success changes no client state here; only the error case shows
    /// anything.
    /// </summary>
    public void handleOfCurrencySet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("更新货币协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("更新货币成功");
    }
    /// <summary>
    /// Confirms a shop or animal variable save. Errors are only written to the unlogged buffer,
    /// with no tip, and success changes no client state.
    /// </summary>
    public void handleOfShopSet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("设置商城/动物变量协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_ShopSet data = LitJson.JsonMapper.ToObject<Protocol_ShopSet>(param.receiveContent);

    }
    /// <summary>
    /// Confirms an animal column save. Like handleOfShopSet, it shows no tip on error and applies
    /// nothing on success.
    /// </summary>
    public void handleOfAnimalColumnSet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("设置动物栏变量协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_ShopSet data = LitJson.JsonMapper.ToObject<Protocol_ShopSet>(param.receiveContent);

    }
    /// <summary>
    /// 获取普通Boss的红包奖励
    /// </summary>
    /// <param name="param"></param>
    public void handleOfGetDefaultBattleStageRedReward(CreateHttpParam param)
    {
        // Only logs the outcome. The body of a successful reply goes into the log but is not
        // applied to client state.
        StringBuffer sb = new StringBuffer();
        sb.append("获得普通BOSS关的红包奖励");
        if (param.errorCode.hasError())
        {
            sb.append(" 协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("成功" + param.receiveContent);
        }
        Debug.LogError(sb.getMessage());
    }
    /// <summary>
    /// 设置关卡
    /// </summary>
    /// <param name="param"></param>
    public void handleOfStageSet(CreateHttpParam param)
    {
        // Only logs the stage save result. The stage values were already set locally, so nothing
        // is applied from the reply.
        StringBuffer sb = new StringBuffer();
        sb.append("设置关卡协议");
        if (param.errorCode.hasError())
        {
            sb.append(" 协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("设置成功");
            sb.append(param.receiveContent);
        }
        Debug.LogError(sb.getMessage());

    }
    /// <summary>
    /// 强化研究
    /// </summary>
    /// <param name="param"></param>
    public void handleOfResearchSet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("升级研究协议");
        if (param.errorCode.hasError())
        {
            sb.append(" 协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("设置成功");
        }
        // Dumps the current research buff levels on both success and error, so the local levels
        // can be checked against the request that was sent.
        Debug.LogError(Singleton<BattleResearchVarData>.Instance.getBuffVarMessage());
        Debug.LogError(sb.getMessage());

    }
    /// <summary>
    /// Logs the result of buying an animal with diamonds. The diamond balance is not changed here.
    /// </summary>
    public void handleOfBuyAnimalDiamond(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("钻石买动物协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("购买成功");
        }
        Debug.LogError(sb.getMessage());

    }
    /// <summary>
    /// Loads the current match definition into GameMatchData.
    /// </summary>
    public void handleOfMatchGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("比赛数据协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_MatchGet data = LitJson.JsonMapper.ToObject<Protocol_MatchGet>(param.receiveContent);
        // A null parse result skips storing, but the follow-up call below still runs.
        if (data != null)
        {
            Singleton<GameMatchData>.Instance.setMatchData(data.data);
            sb.append(Singleton<GameMatchData>.Instance.getMessage());

        }
        // getMatchDataOfProtocol runs after every response that had no transport error, whether or
        // not data was stored.
        Singleton<GameMatchData>.Instance.getMatchDataOfProtocol();

    }


    /// <summary>
    /// Gets the offline time for the match stage, with one automatic retry on failure.
    /// </summary>
    public void handleOfMatchOffLineTime(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取比赛用户数据协议");
        if (param.errorCode.hasError())
        {
            // offLineError counts consecutive failures. First failure: the counter becomes 1 and
            // GetOffLineLogic asks again. Second failure: the counter becomes 2, which is above 1,
            // so it is reset to 0, a tip is shown, and no further retry is made.
            Singleton<GameTempData>.Instance.offLineError++;
            if (Singleton<GameTempData>.Instance.offLineError > 1)
            {
                Singleton<GameTempData>.Instance.offLineError = 0;
                Debug.LogError("离线数据获取异常,重新获取");
                sb.append("协议出错" + param.getProtocolID());
                UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
                return;
            }
            AppStaData.GetOffLineLogic();
            return;
        }
        sb.append("协议成功");
        sb.append(param.receiveContent);
        Protocol_MatchOffLineTime data = LitJson.JsonMapper.ToObject<Protocol_MatchOffLineTime>(param.receiveContent);
        // A success resets the failure counter, so a later failure gets its own single retry
        // again.
        Singleton<GameTempData>.Instance.offLineError = 0;
        Singleton<GameTempData>.Instance.getMatchStageTempItem().offLineTime = data.data;
        sb.append("离线时间为" + data.data);

        // The offline panel opens straight away only when the match stage is active. It then
        // clears the stored time so the same offline period is not shown twice. Otherwise the time
        // stays stored on the match stage item.
        if (StageTempSystem.Instance().isMatchStage())
        {
            UIManager.Instance.uiOffLine.showLogic(Singleton<GameTempData>.Instance.getMatchStageTempItem().offLineTime, StageModeType.SMT_MATCH);
            Singleton<GameTempData>.Instance.getMatchStageTempItem().clearOffLineTime();
        }


    }
    /// <summary>
    /// Stores the player's match progress in GameMatchData without any null check on the data.
    /// </summary>
    public void handleOfMatchUserGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取比赛用户数据协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_MatchUserGet data = LitJson.JsonMapper.ToObject<Protocol_MatchUserGet>(param.receiveContent);
        Singleton<GameMatchData>.Instance.setMatchUserData(data.data);

    }
    /// <summary>
    /// 设置比赛等级
    /// </summary>
    /// <param name="param"></param>
    public void handleOfMatchUserSet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("设置比赛用户数据协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("协议成功");
            Debug.LogError(LitJson.JsonMapper.ToObject<Protocol_MatchUserSet>(param.receiveContent).encode());
        }
        Debug.LogError(sb.getMessage());

    }


    /// <summary>
    /// Replaces the task list in GameTaskVarManager and recomputes the task red dot.
    /// </summary>
    public void handleOfTaskGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取任务");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_TaskGet data = LitJson.JsonMapper.ToObject<Protocol_TaskGet>(param.receiveContent);
        // A missing list becomes an empty list, so setTaskData always receives a list and an empty
        // reply clears the tasks.
        if (data.data == null)
        {
            data.data = new List<Protocol_Data_TaskGet>();
        }
        GameTaskVarManager.Instance().setTaskData(data.data);

        GameTaskVarManager.Instance().checkRedDot();
    }

    /// <summary>
    /// Recomputes the task red dot without checking for a transport error or reading the body.
    /// </summary>
    public void handleOfTaskUpdate(CreateHttpParam param)
    {

        GameTaskVarManager.Instance().checkRedDot();
    }
    /// <summary>
    /// After a reward claim, only the red dot is recomputed. The parsed reward is not applied here.
    /// </summary>
    public void handleOfTaskGetReward(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取任务奖励");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_TaskRecevie data = LitJson.JsonMapper.ToObject<Protocol_TaskRecevie>(param.receiveContent);
        GameTaskVarManager.Instance().checkRedDot();
    }

    /// <summary>
    /// Loads activity points and the daily activity counters into GameTaskVarManager and
    /// GameSignManager.
    /// </summary>
    public void handleOfActiveGet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取活跃度信息");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_ActivityGetData data = LitJson.JsonMapper.ToObject<Protocol_ActivityGetData>(param.receiveContent);
        if (data.data == null)
        {
            data.data = new Protocol_Data_ActivityGetData();
        }
        // The two activity values are passed together. The red dot check runs right after, so it
        // uses the new values.
        GameTaskVarManager.Instance().setActiveData(data.data.useActive,data.data.userActive);
        GameTaskVarManager.Instance().checkRedDot();
        GameSignManager.Instance.curActivityCount = data.data.activeCount;
        GameSignManager.Instance.activityCountMax = data.data.activeCountMax;
        // The daily activity flag is set when userActive meets the daily requirement. For example,
        // with a requirement of 100, 120 sets it to true and 99 sets it to false.
        GameSignManager.Instance.activityFlag = data.data.userActive >= GameSignManager.Instance.getOneDayNeedActivity();
    }
    /// <summary>
    /// Confirms an activity reward claim. On success the task red dot is recomputed so the claimed
    /// item no longer shows as available.
    /// </summary>
    public void handleOfActiveGetReward(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取活跃度信息");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("领取成功");
            GameTaskVarManager.Instance().checkRedDot();
        }
        Debug.LogError(sb.getMessage());
    }

    /// <summary>
    /// Stores the pet id returned by the server in GameTempData with setLvUpPetID.
    /// </summary>
    public void handleOfGetUpLvPet(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取任务");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_GetUpLvPet data = LitJson.JsonMapper.ToObject<Protocol_GetUpLvPet>(param.receiveContent);

        Singleton<GameTempData>.Instance.setLvUpPetID(data.data);
    }



    /// <summary>
    /// Copies the player's current and previous match rank, the previous score and the claim status
    /// into RankMatchSystem. The red dot is then recomputed from those values.
    /// </summary>
    public void handleOfGetUserMatchRankInfo(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取我的比赛排行数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_Rank_GetUserMatchRankInfo data = LitJson.JsonMapper.ToObject<Protocol_Rank_GetUserMatchRankInfo>(param.receiveContent);
        sb.append("我的排名" + data.data.rank + "领取状态 " + data.data.status);
        RankMatchSystem.Instance.selfRankIndex = data.data.rank;
        RankMatchSystem.Instance.selfStatus = data.data.status;
        RankMatchSystem.Instance.frontRankIndex = data.data.previousRank;
        RankMatchSystem.Instance.frontRankStage = data.data.previousScore;
        RankMatchSystem.Instance.checkRedDot();
    }

    /// <summary>
    /// 领取比赛奖励
    /// </summary>
    /// <param name="param"></param>
    public void handleOfGetMatchReward(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("领取排行奖励协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("领取成功");
            RankMatchSystem.Instance.checkRedDot();
        }
        Debug.Log(sb.getMessage());
    }

    /// <summary>
    /// Replaces the current match leaderboard in RankMatchSystem.
    /// </summary>
    public void handleOfGetMatchRank(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取比赛排行数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_Rank_GetMatchRank data = LitJson.JsonMapper.ToObject<Protocol_Rank_GetMatchRank>(param.receiveContent);
        sb.append(data.encode());
        RankMatchSystem.Instance.setData(data.data);

        sb.append(RankMatchSystem.Instance.getBaseMessage());

    }

    /// <summary>
    /// Confirms a match progress update. It only logs, at info level.
    /// </summary>
    public void handleOfUpdateMatchRank(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("更新比赛进度协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("更新成功");
        }
        Debug.Log(sb.getMessage());
    }

    /// <summary>
    /// Replaces the combo leaderboard in RankComboSystem.
    /// </summary>
    public void handleOfGetComboRank(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取合成排行数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_Rank_GetComboRank data = LitJson.JsonMapper.ToObject<Protocol_Rank_GetComboRank>(param.receiveContent);
        sb.append(data.encode());
        RankComboSystem.Instance.setData(data.data);

        sb.append(RankComboSystem.Instance.getBaseMessage());

    }
    /// <summary>
    /// Loads the previous match leaderboard. It uses the same response type as the current
    /// leaderboard but stores it in RankFrontMatchSystem.
    /// </summary>
    public void handleOfGetMatchFrontRank(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取往期比赛排行数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_Rank_GetMatchRank data = LitJson.JsonMapper.ToObject<Protocol_Rank_GetMatchRank>(param.receiveContent);
        sb.append(data.encode());
        RankFrontMatchSystem.Instance.setData(data.data);

        sb.append(RankMatchSystem.Instance.getBaseMessage());
    }

    /// <summary>
    /// Stores the default stage's offline time from a foreground request. It does not open the
    /// offline panel.
    /// </summary>
    public void handleOfGetOffLine(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取离线时间数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_GetOffLineTime data = LitJson.JsonMapper.ToObject<Protocol_GetOffLineTime>(param.receiveContent);
        sb.append(data.encode());
        // When FLAG_RUN_OFF_LINE is off, the offline time is forced to 0 before it is stored, so
        // the rest of the game sees no time away.
        if (!GzDebug.FLAG_RUN_OFF_LINE)
        {
            data.data.offlinetime = 0;
        }
        Singleton<GameTempData>.Instance.getDefaultStageTempItem().offLineTime = data.data.offlinetime;

        sb.append(RankComboSystem.Instance.getBaseMessage());
    }

    /// <summary>
    /// Same request as handleOfGetOffLine, but used when the app comes back from the background. It
    /// also opens the offline panel.
    /// </summary>
    public void handleOfGetOffLineOfBackRun(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取离线时间数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_GetOffLineTime data = LitJson.JsonMapper.ToObject<Protocol_GetOffLineTime>(param.receiveContent);
        sb.append(data.encode());
        // The debug flag zeroes the time here as well, before the panel check, so a panel shown
        // from this reply would display 0.
        if (!GzDebug.FLAG_RUN_OFF_LINE)
        {
            data.data.offlinetime = 0;
        }
        // If the offline panel is already open, this reply is ignored entirely, so the stored time
        // and the open panel are left as they are.
        if (UIManager.Instance.uiOffLine.isShow())
        {
            return;
        }
        Singleton<GameTempData>.Instance.getDefaultStageTempItem().offLineTime = data.data.offlinetime;
        // The panel is held back while the guide is running. The time is still stored, so it is
        // not lost.
        if (!GuideLogic.IsGuide())
        {
            UIManager.Instance.uiOffLine.showLogic(Singleton<GameTempData>.Instance.getDefaultStageTempItem().offLineTime, StageModeType.SMT_DEFAULT);
        }
        sb.append(RankComboSystem.Instance.getBaseMessage());
    }


    /// <summary>
    /// Loads the per-day counters and runs the first-login-of-day checks, then the box data checks.
    /// </summary>
    public void handleOfGetUserCurDayData(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获取用户当日数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        sb.append(param.receiveContent);
        Protocol_GetUserCurDayData data = LitJson.JsonMapper.ToObject<Protocol_GetUserCurDayData>(param.receiveContent);

        // The counters are set before checkFirstLoginLogic and GameBoxData.checkData, so those
        // checks read today's values.
        Singleton<GameCountData>.Instance.setDatas(data.data.dataMap);
        Singleton<GameCountData>.Instance.checkFirstLoginLogic();
        sb.append(Singleton<GameCountData>.Instance.map.getBaseMessage());
        Singleton<GameBoxData>.Instance.checkData();

    }
    /// <summary>
    /// Confirms a per-day counter save. Success changes no client state.
    /// </summary>
    public void handleOfSetUserCurDayData(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("设置用户当日数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");

    }
    /// <summary>
    /// Full sync: one reply carries many sub-protocol responses. Each is split into its own
    /// CreateHttpParam.
    /// </summary>
    public void handleOfSyncUserData(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("同步用户全量数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        // The body is logged with LogLongString because a full sync can be larger than a single
        // log line holds.
        StringBuffer.LogLongString(param.receiveContent);
        Protocol_SyncUserData p_sud = LitJson.JsonMapper.ToObject<Protocol_SyncUserData>(param.receiveContent);
        // A failed sync shows the server message, but the code still goes on to extract and queue
        // whatever sub-protocols the reply contains.
        if (!p_sud.isSuccess())
        {
            UI_Tips.ShowTips(p_sud.msg);
        }
        List<CreateHttpParam> createHttpParamList = p_sud.getAllCreateHttpParamList();
        sb.append("共解析出" + createHttpParamList.Count + "条协议");

        // Each extracted response is added to handleList rather than handled right here, so it
        // goes through the same per-key handling as a normal response.
        for (int i = 0; i < createHttpParamList.Count; i++)
        {


            handleList.Add(createHttpParamList[i]);


        }



    }
    /// <summary>
    /// Loads the initial user data. The contained sub-protocols are added to handleList, and the
    /// sign-in counters are read directly.
    /// </summary>
    public void handleOfGetUserData(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获得用户数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        sb.append(param.receiveContent);
        Protocol_GetUserData p_gud = LitJson.JsonMapper.ToObject<Protocol_GetUserData>(param.receiveContent);
        List<CreateHttpParam> createHttpParamList = p_gud.getAllCreateHttpParamList();
        sb.append("共解析出" + createHttpParamList.Count + "条协议");

        for (int i = 0; i < createHttpParamList.Count; i++) {


            handleList.Add(createHttpParamList[i]);


        }
        // The sign-in fields are copied after the sub-protocols are added but before they are
        // handled. signFlag becomes true only when the server sends 1.
        GameSignManager.Instance.curSignCount = p_gud.data.signCount;
        GameSignManager.Instance.signCountMax = p_gud.data.signCountMax;
        GameSignManager.Instance.signFlag = p_gud.data.signFlag == 1;
        GameSignManager.Instance.checkRedDot();


    }

    /// <summary>
    /// Applies a successful daily sign-in locally without re-reading sign-in data from the server.
    /// </summary>
    public void handleOfUserSign(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("签到");
        Debug.LogError("收到了=== 签到协议=======111111111====");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        // signFlag is set before checkRedDot so the red dot already counts today as signed.
        // addSign then updates the sign-in count locally before USER_DATA_UPDATE fires.
        GameSignManager.Instance.signFlag = true;
        GameSignManager.Instance.checkRedDot();
        GameSignManager.Instance.addSign();
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.USER_DATA_UPDATE);
    }

    /// <summary>
    /// Stores the number of turntable spins left and recomputes both the turntable and the
    /// share-red red dots.
    /// </summary>
    public void handleOfGetTurnCount(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获得转盘次数");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        sb.append(param.receiveContent);
        Protocol_GetTurntableCount p_gtc = LitJson.JsonMapper.ToObject<Protocol_GetTurntableCount>(param.receiveContent);
        Singleton<TurnVarData>.Instance.default_turn_count = p_gtc.data.turntableCount;
        Singleton<TurnVarData>.Instance.checkRedDot();
        Singleton<GameShareRedData>.Instance.checkRedDot();
    }
    /// <summary>
    /// Handles a turntable spin result, with a special retry for code 5003 and a test override of
    /// the result index.
    /// </summary>
    public void handleOfTurn(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("设置转盘");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("协议成功");

            Protocol_Turntable protocol_Turntable = LitJson.JsonMapper.ToObject<Protocol_Turntable>(param.receiveContent);
            // Code 5003 with no data makes the handler set cur_turn_buff_count to 1, resend the
            // spin request, report a tracking event and stop. Test overrides and result handling
            // are skipped for this reply.
            if(protocol_Turntable.data == null && protocol_Turntable.code == 5003)
            {
                Singleton<TurnVarData>.Instance.cur_turn_buff_count = 1;

                Singleton<TurnVarData>.Instance.SendProtocol_Turntable();

                ABS_SYRODOR_TK.TKEvent("TKE_TURN_TABLE_BUFF_COUNT_ERROR");

                return;
            }
            // With TEST_TURN_INDEX set, the landing index is forced to TEST_TURN_INDEX_VALUE. If
            // the server sent no data, a result on table 1 is built so the test still produces a
            // spin.
            if (GzTest.TEST_TURN_INDEX)
            {
                if (protocol_Turntable.data == null)
                {
                    protocol_Turntable.data = new Protocol_Data_Turntable();
                    protocol_Turntable.data.tableId = 1;
                }
                protocol_Turntable.data.index = GzTest.TEST_TURN_INDEX_VALUE;
            }

            // A reply with no data fires GAME_TURN_ENT instead of storing a result.
            if (protocol_Turntable.data==null)
            {
                GzEventManager.Instance().triggerEvent(IxrerenMessageType.GAME_TURN_ENT);
            }
            else
            {

                sb.append("最终转的ID是 " + protocol_Turntable.data.tableId + " : " + protocol_Turntable.data.index);
                Singleton<TurnVarData>.Instance.setData(protocol_Turntable.data);
            }
        }
      

        Debug.LogError(sb.getMessage());
    }

    /// <summary>
    /// Records that the player watched an advertisement and updates the total watch count. The
    /// numbered debug log lines trace how far the handler got.
    /// </summary>
    public void handleOfLookAD(CreateHttpParam param)
    {

        SYRODOR_SDK.DebugLog("收到看广告的协议");
        StringBuffer sb = new StringBuffer();
        sb.append("看一次广告");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            SYRODOR_SDK.DebugLog("收到看广告的协议 1");
            sb.append("协议成功");
            sb.append(param.receiveContent);
            // Parsing is wrapped so that a bad body is logged and the handler still reaches its
            // final debug lines, instead of throwing out of the dispatcher.
            try
            {
                Protocol_AD_Count p_adc = LitJson.JsonMapper.ToObject<Protocol_AD_Count>(param.receiveContent);
                // The total is overwritten only when data is present, so a reply with no data
                // keeps the previous count.
                if (p_adc.data != null)
                {
                    Singleton<GameADCount>.Instance.allADCount = p_adc.data.adCount;
                    sb.append("已看广告次数为" + Singleton<GameADCount>.Instance.allADCount);
                }
                SYRODOR_SDK.DebugLog("收到看广告的协议 1.1");
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                SYRODOR_SDK.DebugLog("收到看广告的协议 2");
            }
            SYRODOR_SDK.DebugLog("收到看广告的协议 3");
        }
        SYRODOR_SDK.DebugLog("收到看广告的协议 4");
    }
    /// <summary>
    /// Passes the advertisement watch counts to GameLogic, but only when the reply has data.
    /// </summary>
    public void handleOfGetADCount(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获得广告已看次数");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_GetADCount p_gadc = LitJson.JsonMapper.ToObject<Protocol_GetADCount>(param.receiveContent);
        if (p_gadc.data != null)
        {
            Singleton<GameLogic>.Instance.setADCount(p_gadc.data);
        }


    }

    /// <summary>
    /// Stores the speed-up data from the server in QuickVarData without any null check.
    /// </summary>
    public void handleOfGetQuickData(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("加速数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        sb.append(param.receiveContent);
        Protocol_GetQuickData p_gad = LitJson.JsonMapper.ToObject<Protocol_GetQuickData>(param.receiveContent);

        Singleton<QuickVarData>.Instance.setQuickData(p_gad.data);

    }
    /// <summary>
    /// Confirms a speed-up. Success fires ANIMAL_DALAY_DATA_UPDATE so animal timing listeners
    /// reload.
    /// </summary>
    public void handleOfUpdateData(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("更新加速");
        Debug.LogError("收到加速协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("协议成功");
            GzEventManager.Instance().triggerEvent(IxrerenMessageType.ANIMAL_DALAY_DATA_UPDATE);
        }
        Debug.LogError(sb.getMessage());

    }
    /// <summary>
    /// Stores the share-red details: the daily rate per unit in a static field, and the full
    /// details on GameShareRedData.
    /// </summary>
    public void handleOfGetShareRedInfo(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("分红详情数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_ShareRedInfo p_sri = LitJson.JsonMapper.ToObject<Protocol_ShareRedInfo>(param.receiveContent);
        // The cast to int truncates after scaling. For example, a hamsterIncome of 0.125 gives
        // 12.5, which is stored as 12.
        GameSelfShareRedData.day_share_red_value =(int) (p_sri.data.hamsterIncome* 100);//要返回的数据必须*100才是对的 
        sb.append("每只分红鼠转盘的 日产单位为"+ GameSelfShareRedData.day_share_red_value);
        sb.append(LitJson.JsonMapper.ToJson(p_sri));
        Singleton<GameShareRedData>.Instance.shareRedInfo = p_sri.data;
    }


    /// <summary>
    /// Adds the remaining share-red countdown, in seconds, to the player's own share-red data.
    /// </summary>
    public void handleOfShareRedCountdownTime(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("分红转盘的剩余时间");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        sb.append("协议成功");
        Protocol_Bonuscountdown p_bcd = LitJson.JsonMapper.ToObject<Protocol_Bonuscountdown>(param.receiveContent);
        if (p_bcd.data != null)
        {
            sb.append("剩余"+p_bcd.data.countdown +"秒");
            // Only a positive countdown is added. A value of 0 or below, or missing data, leaves
            // the local timer as it is.
            if (p_bcd.data.countdown>0)
            {
                Singleton<GameShareRedData>.Instance.selfShareRedData.addLastTimeOfSec(p_bcd.data.countdown);
              
            }
           
        }
    }
        /// <summary>
        /// Handles a share-red draw. It reuses the turntable reply type and reports the outcome
        /// through one of two events.
        /// </summary>
        public void handleOfLuckDraw(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("分红抽奖");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("协议成功");
            Protocol_Turntable p_rzps = LitJson.JsonMapper.ToObject<Protocol_Turntable>(param.receiveContent);
            // No data means the server refused the draw. Listeners of ON_LUCK_DRAW receive the
            // server message so it can be shown.
            if (p_rzps.data == null)
            {
                GzEventManager.Instance().triggerEvent(IxrerenMessageType.ON_LUCK_DRAW,GzEventParam.GetParam(p_rzps.msg));
                sb.append("失败 服务器认为不能转");
            }
            else
            {
                sb.append("最终转的ID是 " + p_rzps.data.tableId + " : " + p_rzps.data.index);
                sb.append(p_rzps.data.encode());
                // A successful draw passes the result (table id and index) to
                // ON_LUCK_DRAW_CALLBACK listeners.
                GzEventManager.Instance().triggerEvent(IxrerenMessageType.ON_LUCK_DRAW_CALLBACK,GzEventParam.GetParam(p_rzps.data));
            }
        }
  
        Debug.LogError(sb.getMessage());
    }
    /// <summary>
    /// Rebuilds the invitation log and stores today's number of share-red turntable spins.
    /// </summary>
    public void handleOfGetInvitationLog(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("分红抽奖");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_GetInvitationLog p_gil = LitJson.JsonMapper.ToObject<Protocol_GetInvitationLog>(param.receiveContent);
        if (p_gil.data == null)
        {
            p_gil.data = new Protocol_Data_GetInvitationLog();
        }
        // The log is cleared before it is refilled, so friends missing from this reply do not stay
        // in the list. setTime runs after the refill.
        Singleton<GameShareRedData>.Instance.invitationLogSystem.clear();
        for (int i = 0; i < p_gil.data.friendList.Count; i++)
        {

            Singleton<GameShareRedData>.Instance.invitationLogSystem.putData(p_gil.data.friendList[i]);


        }
        Singleton<GameShareRedData>.Instance.invitationLogSystem.setTime();
        Singleton<GameShareRedData>.Instance.curDayTurnShareRedEffCount = p_gil.data.bonusTurntableNum;
        sb.append(p_gil.data.getMessage());

    }

    /// <summary>
    /// Replaces the thousand-fund data, recomputes its red dot and then notifies listeners. A
    /// missing payload is replaced by an empty data object.
    /// </summary>
    public void handleOfThousandFund(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("千元基金");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_ThousandFund p_tf = LitJson.JsonMapper.ToObject<Protocol_ThousandFund>(param.receiveContent);
        if (p_tf.data == null)
        {
            p_tf.data = new ProtocolData_ThousandFund();
        }
        Singleton<GameThousandFundData>.Instance.thousandFundData = p_tf.data;
        Singleton<GameThousandFundData>.Instance.checkRedDot();
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.THOUSAND_FUND_UPDATE);
    }
    /// <summary>
    /// Rebuilds the donation record list from the server. It is cleared first, and a missing list
    /// leaves it empty.
    /// </summary>
    public void handleOfGetUserDonation(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("用户捐赠记录");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_GetUserDonation p_gud = LitJson.JsonMapper.ToObject<Protocol_GetUserDonation>(param.receiveContent);
        if (p_gud.data == null)
        {
            p_gud.data = new List<UserDonationItem>();
        }
        int count = p_gud.data.Count;
        Singleton<GameThousandFundData>.Instance.userDonationSys.clear();
        for (int i = 0; i < count; i++)
        {

            Singleton<GameThousandFundData>.Instance.userDonationSys.putData(p_gud.data[i]);


        }
    }
    /// <summary>
    /// Only logs the result of binding a friend relationship. Nothing is stored locally either way.
    /// </summary>
    public void handleOfAddInvitation(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("绑定好友关系协议");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        Debug.LogError(sb.getMessage());
    }

    /// <summary>
    /// Replaces the win-phone activity data, recomputes its red dot and fires
    /// WIN_PHONE_DATA_UPDATE. Missing data is replaced by an empty object.
    /// </summary>
    public void handleOfGetPhoneActivityData(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("赢手机用户数据");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_GetPhoneActivityData p_gpad = LitJson.JsonMapper.ToObject<Protocol_GetPhoneActivityData>(param.receiveContent);
        if (p_gpad.data == null)
        {
            p_gpad.data = new Protocol_Data_GetPhoneActivityData();
        }
        Singleton<GameWinPhoneData>.Instance.getPhoneActivityData = p_gpad.data;
        Singleton<GameWinPhoneData>.Instance.checkRedDot();
        sb.append(p_gpad.data.getMessage());
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.WIN_PHONE_DATA_UPDATE);
    }
    /// <summary>
    /// Applies a successful win-phone sign-in locally. It changes the stored activity data and does
    /// not read counts from the reply.
    /// </summary>
    public void handleOfWinPhoneSign(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("赢手机签到");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            BaseProtocolContent p_b = LitJson.JsonMapper.ToObject<BaseProtocolContent>(param.receiveContent);
            if (p_b.isSuccess())
            {
               Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signFlag = 1;
               // The count goes up before the reward lookup, so the reward is taken from the day
               // just reached. For example, a count of 2 becomes 3 and adds the reward_num of
               // entry 3.
               Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signCount++;
               Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.phonePieceCount += WinPhoneSignDicSystem.Instance.getItemOfKey(Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.signCount).reward_num;
               Singleton<GameWinPhoneData>.Instance.checkRedDot();
                GzEventManager.Instance().triggerEvent(IxrerenMessageType.WIN_PHONE_SIGN_CALLBACK);

            }
            else
            {
                Debug.LogError(p_b.msg);
            }
            
           
        }
        Debug.LogError(sb.getMessage());
    }
    /// <summary>
    /// Applies a win-phone turntable result. lastNum is the new total for the prize type won, so it
    /// is assigned rather than added.
    /// </summary>
    public void handleOfWinPhoneTurntable(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("赢手机转盘");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            Protocol_WinPhoneTurntable p_wpt = LitJson.JsonMapper.ToObject<Protocol_WinPhoneTurntable>(param.receiveContent);
            if (p_wpt.data == null) {
                p_wpt.data = new Protocol_Data_WinPhoneTurntable();
            }
            
            Singleton<GameWinPhoneData>.Instance.winPhoneTurntableData = p_wpt.data;
            // propId 1 sets the red-packet pieces, 2 sets the phone pieces and 3 sets the diamond
            // balance and refreshes the diamond UI. 0 and any other value change no counter.
            switch (p_wpt.data.propId)
            {
                case 1:
                    Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.redpacketPieceCount = p_wpt.data.lastNum;
                    break;
                case 2:
                    Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.phonePieceCount = p_wpt.data.lastNum;
                    break;
                case 3:
                    CurrencySystem.Instance().setValueOfType(CurrencyType.Diamonds, p_wpt.data.lastNum);
                    GzEventManager.Instance().triggerEvent(IxrerenMessageType.UI_UPADTE_DIMOND);

                    break;
                case 0:

                    break;
            }
         
            sb.append(p_wpt.data.getMessage());
            // The red dot check and WIN_PHONE_TURNTABLE_CALLBACK run after every reply that had no
            // transport error, whatever prize was won.
            Singleton<GameWinPhoneData>.Instance.checkRedDot();
            GzEventManager.Instance().triggerEvent(IxrerenMessageType.WIN_PHONE_TURNTABLE_CALLBACK);
        }
        Debug.LogError(sb.getMessage());
    }



    /// <summary>
    /// Handles a cash withdrawal reply. When beDialog is true, the server's dialog already told the
    /// player the result, so the error tips here are held back.
    /// </summary>
    public void handleOfGetMoney(CreateHttpParam param,bool beDialog)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("红包=====提现");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            if (!beDialog) {
                UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            }
            return;
        }
        else
        {
            Protocol_GetMoeny item = LitJson.JsonMapper.ToObject<Protocol_GetMoeny>(param.receiveContent);
            // Code 0 with data reports a withdrawal state: 1 means still pending, 2 means paid, 0
            // means failed. Only states 1 and 2 fire PICK_UP_RESULT with that state and refresh
            // the red-packet UI.
            if (item.code == 0)
            {
                if (item.data != null)
                {
                    int state = item.data.state;
                    if (state == 1)
                    {
                        UI_Tips.ShowTips("提现中，请耐心等待");
                        GzEventManager.Instance().triggerEvent(IxrerenMessageType.PICK_UP_RESULT, GzEventParam.GetParam(1));
                        GzEventManager.Instance().triggerEvent(IxrerenMessageType.UI_UPADTE_REDPACK);
                    }
                    else if (state == 2)
                    {
                        UI_Tips.ShowTips("提现成功");
                        GzEventManager.Instance().triggerEvent(IxrerenMessageType.PICK_UP_RESULT, GzEventParam.GetParam(2));
                        GzEventManager.Instance().triggerEvent(IxrerenMessageType.UI_UPADTE_REDPACK);
                    }
                    else if (state == 0)

                    {
                        UI_Tips.ShowTips("提现失败");
                    }
                    // The withdrawal record is requested again after any state, including failure,
                    // so the record list matches the server.
                    SendProtocolLogic.SendProtocol_RecordList();
                }
            }
            else
            {
                // Codes 10002 to 10008 each map to a fixed tip, for example 10004 for an
                // insufficient red-packet balance. Any other non-zero code shows the raw code.
                if (!beDialog)
                {
                    if (item.code == 10002)
                    {
                        UI_Tips.ShowTips("该提现项只能提取一次，您已提取过");
                        return;
                    }
                    else if (item.code == 10003)
                    {
                        UI_Tips.ShowTips("您今日已提取过红包");
                        return;
                    }
                    else if (item.code == 10004)
                    {
                        UI_Tips.ShowTips("红包余额不足");
                        return;
                    }
                    else if (item.code == 10005)
                    {
                        UI_Tips.ShowTips("分红余额不足");
                        return;
                    }
                    else if (item.code == 10006)
                    {
                        UI_Tips.ShowTips("新人专享提现，条件不满足");
                        return;
                    }
                    else if (item.code == 10007)
                    {
                        UI_Tips.ShowTips("新人专享提现，条件不满足，签到次数不够");
                        return;
                    }
                    else if (item.code == 10008)
                    {
                        UI_Tips.ShowTips("新人专享提现校验失败,邀请人数不够");
                        return;
                    }
                    else
                    {
                        UI_Tips.ShowTips("item.code===" + item.code);
                    }
                    
                }
            }
        }
    }
    /// <summary>
    /// Confirms the advertisement id update. It only logs at info level.
    /// </summary>
    public void handleOfUpdateADUUID(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("更新看广告");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
        }
        else
        {
            sb.append("更新成功");
        }
        Debug.Log(sb.getMessage());
    }

    /// <summary>
    /// Replaces the cash and share-red record list, syncs it into the cash dictionary and notifies
    /// the record UI. Missing data becomes an empty record object first.
    /// </summary>
    public void handleOfRecordList(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("零钱/分红记录");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_RecordList p_rl = LitJson.JsonMapper.ToObject<Protocol_RecordList>(param.receiveContent);
        if (p_rl.data == null) {
            p_rl.data = new ProtocolData_RecordList();
        }
        Singleton<PickUpLogData>.Instance.pickUpLogData = p_rl.data;
        sb.append(p_rl.data.getMessage());
        Singleton<PickUpLogData>.Instance.checkDataOfCashDictSystem();
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.PICK_UP_LOG_DATAUPDATE);

    }
    /// <summary>
    /// Passes the announcement data to AnnounceSystem without any null check.
    /// </summary>
    public void handleOfAnnounce(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("公告");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            UI_Tips.ShowDebugTips("协议出错" + param.getProtocolID());
            return;
        }
        Protocol_Announce p_ga = LitJson.JsonMapper.ToObject<Protocol_Announce>(param.receiveContent);
        AnnounceSystem.Instance.setData(p_ga.data);
    }



    /// <summary>
    /// 服务器版本号协议后台跳
    /// </summary>
    /// <param name="param"></param>
    public void handleOfServerExamineVer(CreateHttpParam param)
    {
        // This reply acts as a gate in startup. Both paths end by running StaPanel.checkAll, then
        // mark the examine step as errored or as finished.
        StringBuffer sb = new StringBuffer();
        sb.append("服务器版本号");
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            Debug.LogError("服务器版本号出错");
            Debug.LogError(sb.getMessage());
            // On a transport error, the examine logic is marked as errored and the state panel is
            // rechecked. Nothing from the server is applied.
            SingletonMono<MainProcess>.Instance.examineLogic.setExamineError();

            Singleton<StaPanel>.Instance.checkAll();

            return;
        }
        sb.append("内容是" + param.receiveContent);
        Protocol_ExamineVer p_ev = LitJson.JsonMapper.ToObject<Protocol_ExamineVer>(param.receiveContent);
        // The fields are applied inside a try block so a missing or badly typed field is logged
        // instead of stopping startup. The lines after the catch still mark the step as finished.
        try
        {
            Singleton<GameServerData>.Instance.ServerEditor = p_ev.ServerEditor;
            Singleton<GameServerData>.Instance.setReceiveServerExamineData();
            Singleton<GameSettingSwitch>.Instance.FLAG_NO_GOLD_AUTO_AD = p_ev.GoldAutoAD;
            // The whole reply is stored as CDN_Data before HotDownManager.checkServerData is
            // called.
            Singleton<GameTempData>.Instance.CDN_Data = p_ev;
            Singleton<HotDownManager>.Instance.checkServerData();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
     
        Singleton<StaPanel>.Instance.checkAll();
        Debug.LogError(sb.getMessage());
        // setExamineOver is called last, after the panel has been rechecked, even when applying
        // fields threw above.
        SingletonMono<MainProcess>.Instance.examineLogic.setExamineOver();
    }

    /// <summary>
    /// Receives one hot-update file, identified by sub_http_path, and stores its content in the
    /// matching local entry.
    /// </summary>
    public void handleOfGetHotDownFile(CreateHttpParam param)
    {
        StringBuffer sb = new StringBuffer();
        
        sb.append("热更文件" + param.sub_http_path);
        
        
        if (param.errorCode.hasError())
        {
            sb.append("协议出错" + param.getProtocolID());
            sb.append(param.getFullPath());
            Debug.LogError("热更文件下载出错" + param.getFullPath());
            Debug.LogError(sb.getMessage());
            // A failed download is sent again only while canReSend allows it. The state panel is
            // rechecked either way.
            if (param.canReSend()) param.reSend();

            Singleton<StaPanel>.Instance.checkAll();

            return;
        }
        sb.append("内容是" + param.receiveContent);
        // The content is stored under the same sub_http_path key used for the request.
        // checkDownOver then runs after each file, to see whether every file has arrived.
        Singleton<HotDownManager>.Instance.localSystem.getItemOfKey(param.sub_http_path).setContent(param.receiveContent);
        Singleton<HotDownManager>.Instance.checkDownOver();
    }



}
