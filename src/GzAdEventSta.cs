/*
 * For one UI screen named by uiName, tracks whether playing a rewarded ad has failed and reports
 * click and failure events. setIsFail reports a failure only on the first call after construction
 * or clearFail. setClickAdVideo always reports a click, and also reports a valid click while no
 * failure is recorded.
 */
using System;

[System.Serializable]
public class GzAdEventSta
{
    public string uiName;
    bool _isFail;

    public GzAdEventSta(string uiKey)
    {
        uiName = uiKey;
    }

    public void clearFail()
    {
        _isFail = false;
    }

    public bool setIsFail(ReturnData rd)
    {
        bool res = false;
        // Later calls still set the flag, but they send nothing and return false, so a run of
        // failures is counted once.
        if (_isFail == false)
        {
            ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.TKE_PLAY_AD_VIDEO_FAIL, uiName);
            ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.TKE_PLAY_AD_FAIL_TYPE, rd.getError_Code().ToString());
            res = true;
        }
        _isFail = true;
        return res;
    }

    public bool isFail()
    {
        return _isFail;
    }

    public bool setClickAdVideo()
    {
        bool res = false;
        ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.TKE_CLICK_PLAY_AD_VIDEO, uiName);
        if (isFail() == false)
        {
            res = true;
            ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.TKE_VALID_CLICK_PLAY_AD_VIDEO, uiName);
        }
        return res;

    }

}
