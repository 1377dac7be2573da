/*
 * Keeps the rewarded ad slots of an AD_Sta_Manager and reloads those that need it. The instance is
 * created lazily, and its private constructor registers one rewarded slot in system_reward.
 * updateLogic then walks every system and item, asking AD_IOS_SYRODOR to load rewarded items that
 * are unloaded or failed. Lookup by key and showing a reward ad read the same systems.
 */
using UnityEngine;

public class MaoMaoAD_Manager : AD_Sta_Manager
{
    /// <summary>
    /// Created on first call. The constructor is private, so this method is the way to obtain the
    /// instance.
    /// </summary>
    public static MaoMaoAD_Manager Instance()
    {
        if (instance == null)
        {
            instance = new MaoMaoAD_Manager();
        }
        return instance;
    }
    private static MaoMaoAD_Manager instance;
    private MaoMaoAD_Manager()
    {
        init();
    }

    //初始化激励视频广告位
    void init()
    {
        Debug.LogError("AD : 初始化广告位");
        AD_Sta_Item rewardItem = new AD_Sta_Item("YOUR_CSJ_REWARD_AD_ID", AD_TYPE.AD_T_REWARD);
        system_reward.putData(rewardItem);
    }

    public void updateLogic()
    {
        for (int i = 0; i < size(); i++)
        {
            handleADSystem(getItemOfIndex(i));
        }
    }
    //处理自己系统
    public void handleADSystem(AD_Sta_System system)
    {
        // A null system is skipped, so an empty slot does not stop the pass over the other
        // systems.
        if (system == null)
        {
            return;
        }
        for (int i = 0; i < system.size(); i++)
        {
            handleAD(system.getItemOfIndex(i));
        }
    }
    //处理具体广告
    public void handleAD(AD_Sta_Item item)
    {
        // Only rewarded items in S_NO_LOAD or S_LOADERROR trigger a load. Items that are loading
        // or loaded, other ad types and states outside this switch are left alone.
        switch (item.ad_sta)
        {
            case AD_STA.S_NO_LOAD:
                if (item.ad_type == AD_TYPE.AD_T_REWARD)
                {
                    AD_IOS_SYRODOR.Instance.LoadExpressRewardAd(item);
                    break;
                }
                break;
            case AD_STA.S_LOADING:
                break;
            case AD_STA.S_LOADERROR:
                //加载失败 重新加载
                if (item.ad_type == AD_TYPE.AD_T_REWARD)
                {
                    AD_IOS_SYRODOR.Instance.LoadExpressRewardAd(item);
                    break;
                }
                break;
            case AD_STA.S_LOAD_OVER:
                break;
        }
    }
    public AD_Sta_Item getAD_StaItemOfKey(string ad_key)
    {
        // Linear search over every system and item. Returns the first item whose key matches by
        // string equality, or null when none does.
        AD_Sta_Item item = null;
        for (int i = 0; i < size(); i++)
        {
            for (int j = 0; j < getItemOfIndex(i).size(); j++)
            {
                item = getItemOfIndex(i).getItemOfIndex(j);
                if (item.getKey() == ad_key)
                {
                    return item;
                }
            }
        }
        return null;
    }

    public AD_Sta_Item showRewardAD()
    {
        return system_reward.showRewardAD();
    }

    public static string getExtraValue()
    {
        return Singleton<GameServerData>.Instance.getNewADExtraStr();
    }

    public string getMessage()
    {
        return system_reward.getMessage();
    }

    public void printMessage()
    {
        Debug.Log(getMessage());
    }
}
