/*
 * One research level from configuration. propertyValue holds a value for each BuffType at level
 * lv, alongside stage gating and costs. The two text helpers scale the stored integers by 100 for
 * display. canUp compares the configured opening stage with progress in the default stage mode.
 */
using LitJson;


public class BattleResearchDictItem : ABS_SystemItemDataOfLong
{
    public int lv;
    public int[] propertyValue = new int[(int)BuffType.BT_MAX];
    public int diamondValue;
    public int openStage=1;
    public int openStageSub=1;
    public int coinBuffDiamond;

    public long getKey()
    {
        return lv;
    }

    /// <summary>
    /// Adds 500 for the crit and double-rate types before dividing by 100 as a float. A stored 250
    /// shows as 7.5 for those two types and as 2.5 for the others.
    /// </summary>
    public string getValueOfShow(int type)
    {
        int result = propertyValue[type];
        if ((BuffType)type == BuffType.BT_CRI_ADD )
        {
            result += 500;
        }
        else if ((BuffType)type == BuffType.BT_DOUBLE_RATE )
        {
            result += 500;
        }
        return (result / 100.0f).ToString();
    }

    public string getValueOfCount(int type)
    {
        // Integer division drops the remainder, so 250 becomes "2".
        return (propertyValue[type] / 100).ToString();
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.appendNotChange("第" + lv + "级");
        for (int i = 0; i < propertyValue.Length; i++)
        {
            sb.appendNotChange(((BuffType)i).ToString() + " 值 " + getValueOfCount((int)i) + "%oo");
        }

        return sb.getMessage();
    }

    public string getMessageOfShow()
    {
        StringBuffer sb = new StringBuffer();
        sb.appendNotChange("第" + lv + "级");
        for (int i = 0; i < propertyValue.Length; i++)
        {
            sb.appendNotChange(((BuffType)i).ToString() + " 值 " + getValueOfShow((int)i) + "%");
        }
        return sb.getMessage();
    }

    /// <summary>
    /// Progress must be strictly past openStage/openStageSub in the default mode. With 2-3
    /// configured, progress at 2-4 or 3-1 passes, and 2-3 itself does not.
    /// </summary>
    public bool canUp()
    {
        return (StageTempSystem.Instance().getDefaultStage().isBig(openStage, openStageSub));
    }

    public static string GetBuffName(BuffType bt)
    {
        string sta = null;
        // Types from BT_ATTACK_ADD up to BT_MAX take their label from
        // UI_ResearchShop.researNameStrList by enum value. Other types fall back to the enum name.
        if (bt >= BuffType.BT_ATTACK_ADD && bt < BuffType.BT_MAX)
        {
            sta = UI_ResearchShop.researNameStrList[(int)bt];
        }
        else
        {
            sta = bt.ToString();
        }
        return sta;
    }

    public bool isCoinBuffTypeNeedAD()
    {
        return coinBuffDiamond==0;
    }
}
