/*
 * A lazily created shared registry of ad cooldown items holding at most one item per AD_ShowType.
 * LookRewardTime walks allLst every frame to advance the timers, and callers look items up by type
 * with a linear scan.
 */
using System.Collections.Generic;
using UnityEngine;

public class LookAdCDTimeSystem {
    public static LookAdCDTimeSystem instance;

    public static LookAdCDTimeSystem GetInstance() {
        if (instance == null) {
            instance = new LookAdCDTimeSystem();
        }
        return instance;
    }


    public void AddLoigc(LookAdCDTimeItem item) {
        // An item whose ad type is already listed is dropped silently, and the existing timer is
        // kept.
        if (GetLookAdCDTimeItemOfTyoe(item.AD_param_type) == null) {
            allLst.Add(item);
        }
    }

    public List<LookAdCDTimeItem> allLst = new List<LookAdCDTimeItem>();

    public LookAdCDTimeItem GetLookAdCDTimeItemOfTyoe(AD_ShowType ad_type) {
        for (int i = 0; i < allLst.Count; i++) {
            if (allLst[i].AD_param_type == ad_type) {
                return allLst[i];
            }
        }
        return null;
    }


    

}
