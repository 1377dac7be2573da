/*
 * Cooldown state for one ad type. isAdTimeOver starts true, meaning ready; SetIsAdTimeOverSta
 * clears it; LookRewardTime then counts adCDTime down from the ad_cooldown config value.
 */
using UnityEngine;

public class LookAdCDTimeItem {
    //冷却时间
    public float adCDTime;
    public bool isAdTimeOver = true;
    
    public LookAdCDTimeItem() {
        adCDTime = GetMaxTime();
    }


    public AD_ShowType AD_param_type;

    public bool IsAdCDTimeOver() {
        return isAdTimeOver;
    }


    public void SetIsAdTimeOverSta() {
        isAdTimeOver = false;
    }
    
    public float GetLastTime() {
        return adCDTime;
    }
   
    public static float GetMaxTime() {
        // The config value is read as an int, so the full cooldown is always a whole number of
        // seconds.
        return GameConfig.GetValueOfInt("ad_cooldown");
    }

     

}
