/*
 * Drives a panel of colored status lamps showing test mode, review state, network state, ad
 * readiness and whether server review data has arrived, plus a loading-time label. updateOfSec
 * counts its calls, and on every fifth call it polls ad readiness, review state and network state
 * again. On every call it repaints the ad and HTTP lamps. Ad readiness passes from checkStaOfAD to
 * refreshADSta through adIsPrepare and adOtherIsPrepare, so the lamps show the last poll's result
 * and not live state.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaPanel : Singleton<StaPanel>
{
    public Text txt_loadingTime;
    /// <summary>
    /// Calls to updateOfSec since the last poll; it stays between 0 and 4 between calls.
    /// </summary>
    public int count = 0;

    public UIStaItem sta_receive_http;
    public UIStaItem sta_net;
    public UIStaItem sta_examine;
    public UIStaItem sta_ad;
    public UIStaItem sta_ad_other;
    public UIStaItem sta_is_test;

    /// <summary>
    /// Three states: 1 means ready, 0 means just found not ready, and -1 means already shown red.
    /// The start value of 0 makes the first repaint red even before any poll.
    /// </summary>
    public int adIsPrepare = 0;
    public int adOtherIsPrepare = 0;

    // Use this for initialization
    void Start()
    {
        if (SYRODOR_Drive.isTestLogic())
        {
            sta_is_test.setBlack();
        }
        else
        {
            sta_is_test.setGreen();

        }
        GzUnityTools.Round(1.0f, 1);

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void updateOfSec()
    {
        count++;

        // Example: calls 1 to 4 only repaint, and the fifth call resets count to 0 and runs all
        // three polls.
        if (count >= 5)
        {
            count = 0;
            checkStaOfAD();
            checkStaOfExamine();
            checkStaOfNet();
        }

        // The repaint comes after the polls, so a 0 written by a poll in this same call is shown
        // red right away.
        refreshADSta();
        refreshHttpSta();
    }

    public void checkAll()
    {
        checkStaOfNet();
    }

    public void checkStaOfNet()
    {
        if(IOS_Examine.IsExamine())
        {
            sta_net.setRed();
            return;
        }

        sta_net.setGreen();
    }

    public void checkStaOfAD()
    {
        // The two checks differ only in their last argument; the first feeds sta_ad and the second
        // feeds sta_ad_other.
        bool p_ad = AD_CSJ.Instance().isPrepareRewardADOfTest(false,true);
        bool p_ad_other = AD_CSJ.Instance().isPrepareRewardADOfTest(false, false);
        if(p_ad)
        {
            adIsPrepare = 1;
        }
        else
        {
            adIsPrepare =  0;
        }

        if (p_ad_other)
        {
            adOtherIsPrepare = 1;
        }
        else
        {
            adOtherIsPrepare = 0;
        }
    }
  
    public void refreshADSta()
    {
        if (adIsPrepare == 1)
        {
            sta_ad.setGreen();
        }
        else if (adIsPrepare == 0)
        {
            sta_ad.setRed();
            // Marks the red as shown, so the later repaints without a new poll fall through to
            // yellow. Example: a poll on call 5 gives red, calls 6 to 9 give yellow, and call 10
            // polls again.
            adIsPrepare = -1;
        }
        else
        {
            sta_ad.setYellow();
        }


        if (adOtherIsPrepare == 1)
        {
            sta_ad_other.setGreen();
        }
        else if (adOtherIsPrepare == 0)
        {
            sta_ad_other.setRed();
            adOtherIsPrepare = -1;
        }
        else
        {
            sta_ad_other.setYellow();
        }
    }


   

    public void checkStaOfExamine()
    {
        if (IOS_Examine.isExamineOfServerEditor())
        {
            sta_examine.setRed();
            return;
        }

        sta_examine.setGreen();
    }
   

    public void refreshHttpSta()
    {
        if(Singleton<GameServerData>.Instance.receiveServerExamineData)
        {
            sta_receive_http.setGreen();
            return;
        }

        sta_receive_http.setRed();
    }

    public void clearLoadingTime()
    {
        txt_loadingTime.text = "";
    }

    public void setLoadingTime(float time)
    {
        // The "0.00" format always gives two decimals, so 1.5 shows as "1.50".
        txt_loadingTime.text = time.ToString("0.00");
    }
}
