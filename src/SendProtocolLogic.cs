/*
 * Static entry points that send the game's server requests. Most methods ask the SendProtocol
 * builder for a CreateHttpParam and hand it to the Https singleton's send. Older methods return
 * the built param, while newer ones return whatever send gives back. The setters for shop, animal
 * column and stage branch on whether the current stage is the default one: default mode uses its
 * own request, and match mode funnels through SendProtocol_MatchUserSet. That method turns a list
 * of UpdateMatchDataType values into key/value pairs and sends them as one request.
 */
using UnityEngine;
using System.Collections.Generic;
using Dalmerex.GzSdk;
using UnityEngine.SceneManagement;
using GzMessageModle;

/**总的发协议 */
public class SendProtocolLogic
{
        /************************************************************** 账户登录相关的逻辑  *///
        /**微信登录 */
        public static CreateHttpParam SendProtocol_WXLogin()
        {
             // send has already been called here. The same built param is returned so the caller
             // holds the exact request object that went out.
             CreateHttpParam practice = SendProtocol.GetWxLogin();
             SingletonMono<Https>.Instance.send(practice);
             return practice;
        }

        /**绑定跟微信登录逻辑差不多吧*/
        public static CreateHttpParam SendProtocol_BingingWX()
        {
            // Built by BangdingWx and sent the same way as the WeChat login, returning the built
            // param.
            CreateHttpParam practice = SendProtocol.BangdingWx();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**手机登录 */
        public static CreateHttpParam SendProtocol_MobileLogin()
        {
             CreateHttpParam practice = SendProtocol.MobileLogin();
             SingletonMono<Https>.Instance.send(practice);
             return practice;
        }

        /**游客登录认证 */
        public static CreateHttpParam SendProtocol_TouristLogin()
        {
            CreateHttpParam practice = SendProtocol.GetTouristLogin();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**TOKEN登录认证 */
        public static CreateHttpParam SendProtocol_TokenLogin()
        {
            CreateHttpParam practice = SendProtocol.GetTokenLogin();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }



        /************************************************************** 获取各种用户数据相关的逻辑  *///

        /**领取离线获得 */
        public static CreateHttpParam SendProtocol_GetMoney(string id)
        {
             // The id is handed unchanged to GetMoneyLogic; nothing here checks it for null or
             // empty.
             CreateHttpParam practice = SendProtocol.GetMoneyLogic(id);
             SingletonMono<Https>.Instance.send(practice);
             return practice;
        }

        /**获取每个阶段的服务器货币数据 */
        public static CreateHttpParam SendProtocol_GetCurrencyData()
        {
            // The getters in this group take no arguments, so everything in the request comes from
            // the SendProtocol builder.
            CreateHttpParam practice = SendProtocol.SendProtocol_GetCurrencyData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**获取离线数据 */
        public static CreateHttpParam SendProtocol_OffLineincome()
       {
           CreateHttpParam practice = SendProtocol.SendProtocol_OffLineincome();
           SingletonMono<Https>.Instance.send(practice);
           return practice;
       }

        /**获取每个阶段的小动物商店数据 */
        public static CreateHttpParam SendProtocol_GetShopData()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetShopData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**获取每个阶段的小动物栏数据 */
        public static CreateHttpParam SendProtocol_GetAnimalData()
        {
            // Despite the AnimalData name, this sends the animal column request built by
            // SendProtocol_GetAnimaColumnlData.
            CreateHttpParam practice = SendProtocol.SendProtocol_GetAnimaColumnlData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**获取每个阶段的小关卡数据 */
        public static CreateHttpParam SendProtocol_GetStageData()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetStageData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**获取每个阶段的研究所进度的数据 */
        public static CreateHttpParam Sendprotocol_GetResearchData()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetResearchData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }



        /************************************************************** 设置各种用户数据相关的逻辑  *///

        /** 当前游戏设置目前的货币进度数据; 主要是调用这个 */
        public static CreateHttpParam SendProtocol_SetCurStageCurrencyData()
        {
             // Looks up which currency type the current stage uses, then reuses
             // SendProtocol_SetCurrencyData with no changeValue. The shop-item branch would
             // therefore receive null as its value.
             return SendProtocol_SetCurrencyData(CurrencySystem.Instance().getCurStageCurrencyType());
        }
        /** 当前游戏设置目前的货币进度数据;  选择性调用, 主要是偷星星主货币和排位礼金卡货币需要更改*/
        public static CreateHttpParam SendProtocol_SetCurrencyData(CurrencyType ct, string changeValue = null)
        {
            CreateHttpParam practice;
            // Three routes: Coin has a dedicated set request, Match goes through the match user
            // update, and every other type is sent as a change request carrying changeValue.
            if (CurrencyType.Coin == ct) /// 主货币
            {
                practice = SendProtocol.SendProtocol_SetCurrencyData(ct);
            }
            else if (CurrencyType.Match == ct) /// 礼金卡
            {
                // Returns at once because SendProtocol_MatchUserSet builds and sends its own
                // request with a coinStr pair. The send below is skipped for this type.
                return SendProtocol_MatchUserSet(UpdateMatchDataType.T_CURRENCY);
            }
            else /// 商店道具
            {
                // changeValue is used only on this branch; Coin and Match ignore it.
                practice = SendProtocol.SendProtocol_ChangeCurrencyData(ct, changeValue);
            }
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /** 当前游戏设置目前的动物商店进度数据 */
        public static CreateHttpParam SendProtocol_SetShopData(string paramStr = null)
        {
            // In match mode paramStr is ignored. The shop state is read from the match stage's
            // animal-var system inside SendProtocol_MatchUserSet.
            if (StageTempSystem.Instance().isDefaultStage())
            {
                return  SendProtocol_SetShopDataOfDefaultStageMode(paramStr);
            } 
            else
            {
                return SendProtocol_MatchUserSet(UpdateMatchDataType.T_SHOP);
            }
        }

        /** 普通关卡模式 */
        public static CreateHttpParam SendProtocol_SetShopDataOfDefaultStageMode(string paramStr = null)
        {
            // paramStr is handed straight to the builder, with null allowed as the default.
            CreateHttpParam practice = SendProtocol.SendProtocol_SetShopData(paramStr);
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /** 当前游戏设置目前的动物栏数据 */
        public static CreateHttpParam SendProtocol_SetAnimalColumnData()
        {
            if (StageTempSystem.Instance().isDefaultStage())
            {
                return SendProtocol_SetAnimalColumnDataOfDefault();

            } 
            else
            {
                // Match mode sends the column list and the stage's max level together, as two
                // pairs of one request.
                return SendProtocol_MatchUserSet(new List<UpdateMatchDataType>() { UpdateMatchDataType.T_COLUMN, UpdateMatchDataType.T_MAXLV });
            }
        }

        public static CreateHttpParam SendProtocol_SetAnimalColumnDataOfDefault()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_SetAnimaColumnlData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /** 当前游戏设置目前的游戏阶段数据 */
        public static CreateHttpParam SendProtocol_SetStageData(int forceStageID = -1, int stageSubID = -1)
        {
            // forceStageID and stageSubID only reach the default-mode request. When the caller
            // gives none, -1 is passed through unchanged. Match mode sends its progress value
            // instead.
            if (StageTempSystem.Instance().isDefaultStage())
            {
                return SendProtocol_SetStageDataOfDefault(forceStageID, stageSubID);
            } 
            else
            {
                return SendProtocol_MatchUserSet(UpdateMatchDataType.T_PROGRESS);
            }
        }

        /** 发送红包数据 */
        public static CreateHttpParam SendProtocol_GetBattleRedReward(int stage_id,int  stageSubID)
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetBattleRedReward(stage_id, stageSubID);
            // Unlike most setters in this group, this returns send's result rather than the built
            // param.
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 当前游戏设置目前的游戏阶段数据 */
        public static CreateHttpParam SendProtocol_SetStageDataOfDefault(int forceStageID = -1,int stageSubID = -1)
        {
            // The two ids go to the builder as given, including the -1 defaults.
            CreateHttpParam practice = SendProtocol.SendProtocol_SetStageData(forceStageID, stageSubID);
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /** 当前游戏设置目前的研究所数据 */
        public static CreateHttpParam SendProtocol_SetResearchData(BuffType buffType)
        {
             // Only the chosen buffType is passed. Which research values go into the request is
             // decided by the builder.
             CreateHttpParam practice = SendProtocol.SendProtocol_SetResearchData(buffType);
             SingletonMono<Https>.Instance.send(practice);
             return practice;
        }



        /** 获取合成时的数据 */
        public static CreateHttpParam SendProtocol_GetSynthesispet()
        {
             // A getter for synthesis data, filed among the setters; it takes no input.
             CreateHttpParam practice = SendProtocol.Sendprotocol_GetSynthesispet();
             SingletonMono<Https>.Instance.send(practice);
             return practice;
        }

        /** 购买宠物 */
        public static CreateHttpParam SendProtocol_BuyPetOfDiamond(int animal_id)
        {
             // animal_id is passed unchanged to the diamond purchase builder.
             CreateHttpParam practice = SendProtocol.SendProtocol_BuyPetOfDiamond(animal_id);
             SingletonMono<Https>.Instance.send(practice);
             return practice;
        }



        /************************************************************** 设置各种排位数据相关的逻辑  *///

        /*** 排位--获取全局数据 */
        public static CreateHttpParam SendProtocol_MatchGet()
        {
            // Match getters take no arguments and return the built param after sending it.
            CreateHttpParam practice = SendProtocol.SendProtocol_MatchGet();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /*** 排位--获取玩家数据 */
        public static CreateHttpParam SendProtocol_MatchUserGet()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_MatchUserGet();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /*** 排位--优化的接口目前只是用来获取离线时间 */
        public static CreateHttpParam SendProtocol_MatchOffLineTime()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_MatchOffLineTime();
            // Returns send's result, not the built param.
            return SingletonMono<Https>.Instance.send(practice);
        }

        /*** 排位--更改玩家数据 */
        public static CreateHttpParam SendProtocol_MatchUserSet(List<UpdateMatchDataType> dataTypeList = null)
        {
            // Each type in the list adds one KeyValue to the vector, so two types give one request
            // with two pairs. The list must be non-null, since its Count is read directly. The
            // single-type overload always passes a one-element list.
            DefaultSystemOfVector vector = new DefaultSystemOfVector();
            KeyValue item = null;
            for (int i = 0;i < dataTypeList.Count;i++)
            {
                UpdateMatchDataType type = dataTypeList[i];
                switch(type)
                {
                    case UpdateMatchDataType.T_MAXLV:
                        {
                            // The max level comes from the match stage's temp item and is sent as
                            // text.
                            item = new KeyValue("maxLev", Singleton<GameTempData>.Instance.getMatchStageTempItem().cur_stage_max_lv.ToString());
                            break;
                        }
                    case UpdateMatchDataType.T_COLUMN:
                        {
                            // The column and shop lists are URL-encoded by encodeOfURL before
                            // going into the pair, so they can travel as request parameters.
                            item = new KeyValue("petListJson", ColumnManager.Instance().getMatchStageColumnSystem().encodeOfURL());
                            break;
                        }
                    case UpdateMatchDataType.T_SHOP:
                        {
                            item = new KeyValue("shopJson", AnimalVarManager.Instance().getMatchStageAniamlVarSystem().encodeOfURL());
                            break;
                        }
                    // T_CURRENCY and any type without its own case both become a coinStr pair. The
                    // default label sits before T_PROGRESS, but C# matches case labels by value,
                    // so T_PROGRESS still reaches its own case.
                    case UpdateMatchDataType.T_CURRENCY:
                    default:
                        {
                            item = new KeyValue("coinStr", CurrencySystem.Instance().getMatchCoin());
                            break;
                        }
                    case UpdateMatchDataType.T_PROGRESS:
                        {
                            // Progress is taken from the match stage's protocol progress and
                            // turned into text.
                            item = new KeyValue("progress", StageTempSystem.Instance().getMatchStage().getProtocolProgress().ToString());
                            break;
                        }
                }
                // item is set on every path through the switch because it has a default, so every
                // type adds exactly one pair.
                vector.putData(item);
            }
            return SendProtocol_MatchUserSet(vector);
        }

        public static CreateHttpParam SendProtocol_MatchUserSet(UpdateMatchDataType dataType)
        {
            // Wraps a single type in a one-element list so that all match updates share the list
            // path.
            return SendProtocol_MatchUserSet(new List<UpdateMatchDataType> { dataType });
        }

        /** 真正要发协议的方法 */
        public static CreateHttpParam SendProtocol_MatchUserSet(DefaultSystemOfVector vector)
        {
            // The only place in this class where match user data is actually sent; the list-based
            // overloads end here.
            CreateHttpParam practice = SendProtocol.SendProtocol_MatchUserSet(vector);
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }
        /************************************************************** 设置各种任务数据相关的逻辑  *///

        /*** 任务--获取任务 */
        public static CreateHttpParam SendProtocol_TaskGet()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_TaskGet();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /*** 任务--更改任务  */
        public static CreateHttpParam SendProtocol_TaskSet(TaskSubType taskSubType)
        {
            // taskSubType is handed to the builder unchanged. The result of send is returned.
            CreateHttpParam practice = SendProtocol.SendProtocol_TaskSet(taskSubType);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /*** 任务--接受任务奖励  */
        public static CreateHttpParam SendProtocol_TaskReseive(int taskID)
        {
            // taskID identifies the task whose reward is being claimed; it is passed as given.
            CreateHttpParam practice = SendProtocol.SendProtocol_TaskReseive(taskID);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /*** 玩家活力和红点池  */
        public static CreateHttpParam SendProtocol_GetUserActivity()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetUserActivity();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /*** 玩家领取活力奖励  */
        public static CreateHttpParam SendProtocol_GetUserActivityReward(int num, int isAD)
        {
            // num and isAD are passed through as given; isAD is an int, not a bool.
            CreateHttpParam practice = SendProtocol.SendProtocol_GetUserActivityReward(num,isAD);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 玩家排位相关数据 */
        public static CreateHttpParam SendProtocol_GetUserMatchRankInfo()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetUserMatchRankInfo();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 领取排位奖励 */
        public static CreateHttpParam SendProtocol_GetMatchReward()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetMatchReward();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 玩家排位列表 */
        public static CreateHttpParam SendProtocol_GetMatchRank()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetMatchRank();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 玩家提交排位成绩 */
        public static CreateHttpParam SendProtocol_UpdateMatchProgress()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_UpdateMatchProgress();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取连击排行 */
        public static CreateHttpParam SendProtocol_GetComboRank()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetComboRank();
            return SingletonMono<Https>.Instance.send(practice);
        }
        /************************************************************** 设置玩家数据相关的逻辑  *///

        /** 获取之前的排位排行 */
        public static CreateHttpParam SendProtocol_GetFrontMatchRank()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetFrontMatchRank();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取保存的离线时间 */
        public static CreateHttpParam SendProtocol_GetOffLineTime()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetOffLineTime();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取保存的离线时间 */
        public static CreateHttpParam SendProtocol_GetOffLineTimeOfBackRun()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetOffLineTimeOfBackRun();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取玩家数据 */
        public static CreateHttpParam SendProtocol_GetUserData()
        {
            // Returns send's result. SendProtocol_GetUserInfoData sends the same built request but
            // returns the param instead.
            CreateHttpParam practice = SendProtocol.SendProtocol_GetUserData();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取玩家当天数据 */
        public static CreateHttpParam SendProtocol_GetUserCurDayData()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetUserCurDayData();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 保存用户当天数据 */
        public static CreateHttpParam SendProtocol_SetUserCurDayData(int key,int value)
        {
            // key and value are both ints and go into the request unchanged.
            CreateHttpParam practice = SendProtocol.SendProtocol_SetUserCurDayData(key,value);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取转盘剩余次数 */
        public static CreateHttpParam SendProtocol_GetTurntableCount()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetTurnTableCount();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 转盘 */
        public static CreateHttpParam SendProtocol_Turntable(int type)
        {
            // Shares its builder with SendProtocol_LuckDraw. Here the second argument is fixed at
            // 1400, while LuckDraw passes 1801, so the two calls differ only in that number.
            CreateHttpParam practice = SendProtocol.SendProtocol_Turntable(type, 1400);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 看广告完成任务 */
        public static CreateHttpParam SendProtocol_LookAD(int type=0)
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_LookAD(type);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取广告次数  */
        public static CreateHttpParam SendProtocol_GetADCount()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetADCount();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 更新广告关联表  */
        public static CreateHttpParam SendProtocol_UpdateADUUID()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_UpdateADUUID();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 积分购买 */
        public static CreateHttpParam SendProtocolScoreBuy(int goodsid)
        {
            // The first argument is fixed at 1; only goodsid varies from call to call.
            CreateHttpParam practice = SendProtocol.SendProtocolScoreBuy(1, goodsid);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 一键完成的逻辑 */
        public static CreateHttpParam SendProtocol_UpdateQuickLogic(int mode)
        {
            // The caller's mode goes through with a fixed second argument of 1.
            CreateHttpParam practice = SendProtocol.SendProtocol_UpdateQuickLogic(mode,1);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 一键完成的获得逻辑 */
        public static CreateHttpParam SendProtocol_GetQuickLogic()
        {
            // Passes the same fixed 1 as the quick-completion update above.
            CreateHttpParam practice = SendProtocol.SendProtocol_GetQuickLogic(1);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 获取红包信息  */
        public static CreateHttpParam SendProtocol_GetShareRedInfo()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetShareRedInfo();
            return SingletonMono<Https>.Instance.send(practice);
        }



        /** 转盘 */
        public static CreateHttpParam SendProtocol_LuckDraw(int table_id)
        {
            // table_id fills the first argument and 1801 is fixed as the second.
            CreateHttpParam practice = SendProtocol.SendProtocol_Turntable(table_id, 1801);
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 提示的倒计时 */
        public static CreateHttpParam SendProtocol_Bonuscountdown()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetBonuscountdown();
            return SingletonMono<Https>.Instance.send(practice);
        }

        /** 成员记录 */
        public static CreateHttpParam SendProtocol_GetInvitationLog()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetInvitationLog();
            return SingletonMono<Https>.Instance.send(practice);
        }
         /** 千元基金 */
        public static CreateHttpParam SendProtocol_ThousandFund()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_ThousandFund();
            return SingletonMono<Https>.Instance.send(practice);
        }

         /** 捐赠主页 */
        public static CreateHttpParam SendProtocol_GetUserDonation()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetUserDonation();
            return SingletonMono<Https>.Instance.send(practice);
        }
         /** 捐赠协议 */
        public static CreateHttpParam SendProtocol_UserDonation(int useNum)
        {
            // useNum is the only input and is passed unchanged.
            CreateHttpParam practice = SendProtocol.SendProtocol_UserDonation(useNum);
            return SingletonMono<Https>.Instance.send(practice);
        }
        /** 追加邀请 */
        public static CreateHttpParam SendProtocol_AddInvitation(string key)
        {
            // key is forwarded to the invitation builder as given.
            CreateHttpParam practice = SendProtocol.SendProtocol_AddInvitation(key);
            return SingletonMono<Https>.Instance.send(practice);
        }
        /** 手机活动界面数据 */
        public static CreateHttpParam SendProtocol_GetPhoneActivityData()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetPhoneActivityData();
            return SingletonMono<Https>.Instance.send(practice);
        }
        /** 缤纷转盘 */
        public static CreateHttpParam SendProtocol_Sign()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_Sign();
            return SingletonMono<Https>.Instance.send(practice);
        }
        /** 请求缤纷分享次数接口 */
        public static CreateHttpParam SendProtocol_WinPhoneTurnTable()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_WinPhoneTurnTable();
            return SingletonMono<Https>.Instance.send(practice);
        }
        public static CreateHttpParam SendProtocol_RecordList()
        {
             CreateHttpParam practice = SendProtocol.SendProtocol_RecordList();
             return SingletonMono<Https>.Instance.send(practice);
        }
        public static CreateHttpParam SendQiandaoProtocol()
        {
            // Logs at error level on every call, then sends the sign-in request built by
            // SendProtocol_UserSign.
            UnityEngine.Debug.LogError("发送了=== 签到协议=======111111111====");

            CreateHttpParam practice = SendProtocol.SendProtocol_UserSign();
            return SingletonMono<Https>.Instance.send(practice);
        }
        /** 通告信息 */
        public static CreateHttpParam SendProtocol_GetAnnounceList()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_GetAnnounceList();   
            return SingletonMono<Https>.Instance.send(practice);
        }
        /** 获取提现记录 */
        public static CreateHttpParam GetTakeCashList()
        {
            return null;
        }
       
        /**================================*///




        /**获取用户上次保存的数据 */
        public static CreateHttpParam SendProtocol_GetUserInfoData()
        {
            // Builds the same request as SendProtocol_GetUserData but returns the built param
            // rather than send's result.
            CreateHttpParam practice = SendProtocol.SendProtocol_GetUserData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**同步用户数据 */
        public static CreateHttpParam SendProtocol_SyncUserData()
        {
            CreateHttpParam practice = SendProtocol.SendProtocol_SyncUserData();
            SingletonMono<Https>.Instance.send(practice);
            return practice;
        }

        /**获取玩家头像的逻辑 */
        public static void SendProtocol_GetHead()
        {
            // Not a SendProtocol request: it asks Https to fetch the head image from headimgurl in
            // the stored WeChat login info. That login data must already be filled, or the chained
            // field access fails.
            SingletonMono<Https>.Instance.GetHandTexture(Singleton<GameServerData>.Instance.gsLoginData.wxInfo.headimgurl, true);
        }

        /**点击测试服,用来监测苹果审核用的的 */
        public static void SendProtocol_GetServerExamineGameVer()
        {
            // Returns void, so callers cannot get the request object that was sent.
            CreateHttpParam practice = SendProtocol.GetServerExamineGameVer();
            SingletonMono<Https>.Instance.send(practice);
        }

        /**发送监测是否成功访问的的链接的路径 */
        public static void SendProtocol_GetServerExamineGameVerOfSuccessPath()
        {
            CreateHttpParam practice = SendProtocol.GetServerExamineGameVerOfSuccessPath();
            SingletonMono<Https>.Instance.send(practice);
        }

        /* 发送拉取热更的测试链接的方法 */
        public static void SendProtocol_GetHotDownData(string fileName)
        {
            // fileName goes to the builder unchanged, and the request is sent at once.
            CreateHttpParam practice = SendProtocol.GetHotDownData(fileName);
            SingletonMono<Https>.Instance.send(practice);
        }

        /**直接生成一个空, 用来方便测试用的 */
        public static CreateHttpParam GetTest() 
        {
            return null;
        }
}
