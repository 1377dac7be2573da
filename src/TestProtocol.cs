using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text;
using System.Web;


/**测试发协议 */
public class TestProtocol : MonoBehaviour
{
    /// <summary>
    /// Read only by setStageLogic, which uses it to pick the stage item that receives stage_id.
    /// </summary>
    public StageModeType stage_mode_type = StageModeType.STAGE_MATCH;

    public bool getCurrency = false;
    public bool getAnimalVar = false;
    public bool getColumn = false;
    public bool getStage = false;
    public bool getResearch = false;

    public string paramStr;
    public CurrencyType currencyType = CurrencyType.Coin;
    public string currency_value;
    public int stage_id = 1;
    public int stage_sub_id = 1;

    public bool setCurrency = false;
    public bool setAnimalVar = false;
    public bool setColumn = false;
    public bool setStage = false;
    public bool setResearch = false;

    public BuffType the_BuffType = BuffType.BT_BLOOD;
    public bool testPath = false;
    public bool getMatch = false;
    public bool getUserMatch = false;
    public bool setUserMatch = false;
    public string match_id = "1";
    public bool getUpLvPet = false;

    public bool getUserCurDayData = false;
    public bool setUserCurDayData = false;
    public int key = 1;
    public int value = 11;

    public bool test_ios_editor = false;

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        if(getCurrency)
        {
            // Each flag is cleared before its action. A request that throws therefore does not
            // repeat every frame, and one tick gives one request.
            getCurrency = false;
            getCurrencyLogic();
        }
        if (getStage)
        {
            getStage = false;
            getStageLogic();
        }
        if (getAnimalVar)
        {
            getAnimalVar = false;
            SendProtocolLogic.SendProtocol_GetShopData();
            
        }
        if (getColumn)
        {
            getColumn = false;
            SendProtocolLogic.SendProtocol_GetAnimalData();
        }
        if (getResearch)
        {
            getResearch = false;
            SendProtocolLogic.Sendprotocol_GetResearchData();
        }

        if (setCurrency)
        {
            setCurrency = false;
            setCurrencyLogic();
        }
        if (setStage)
        {
            setStage = false;
            setStageLogic();
        }
        if (setAnimalVar)
        {
            setAnimalVar = false;
            // An empty Inspector string becomes null, so the setter receives null rather than an
            // empty string.
            if(paramStr.Length > 0)
            {
                SendProtocolLogic.SendProtocol_SetShopData(paramStr);
            }
            else
            {
                SendProtocolLogic.SendProtocol_SetShopData(null);
            }
            

        }
        if (setColumn)
        {
            setColumn = false;
            SendProtocolLogic.SendProtocol_SetAnimalColumnData();
        }
        if (setResearch)
        {
            setResearch = false;
            // Research is raised through GameLogic.upResearch instead of a direct send.
            Singleton<GameLogic>.Instance.upResearch(the_BuffType);
        }
        if (testPath)
        {
            testPath = false;
            testPathLogic();
        }
        if (getMatch)
        {
            getMatch = false;
            getMatchLogic();
        }
        if (getUserMatch)
        {
            getUserMatch = false;
            getUserMatchLogic();
        }
        if(setUserMatch)
        {
            setUserMatch = false;
            setUserMatchLogic();
        }
        if (getUpLvPet)
        {
            getUpLvPet = false;
            getUpLvPetLogic();
        }
        if (getUserCurDayData)
        {
            getUserCurDayData = false;
            SendProtocolLogic.SendProtocol_GetUserCurDayData();
        }
        if (setUserCurDayData)
        {
            setUserCurDayData = false;
            SendProtocolLogic.SendProtocol_SetUserCurDayData(key, value);
        }
        if (test_ios_editor)
        {
            test_ios_editor = false;
            test_ios_editorLogic();
        }

    }

    /** 获取服务器货币数据 */
    public void getCurrencyLogic()
    {
        SendProtocolLogic.SendProtocol_GetCurrencyData();
    }

    /** 获取服务器阶段数据 */
    public void getStageLogic()
    {
        SendProtocolLogic.SendProtocol_GetStageData();
    }

    /** 测试服务器货币数据 */
    public void setCurrencyLogic()
    {
        // The chosen type's value is set locally before the request is built. No changeValue is
        // passed, so types other than Coin and Match send null as the change.
        CurrencySystem.Instance().setValueOfIgnoreCurrencyType(currencyType, currency_value);
        SendProtocolLogic.SendProtocol_SetCurrencyData(currencyType);
    }

    /** 测试阶段的数据 */
    public void setStageLogic()
    {
        // stage_id is written into the item for stage_mode_type. The request branch is still
        // chosen by isDefaultStage, not by that field.
        StageTempSystem.Instance().getStageItem(stage_mode_type).curStageID = stage_id;
        SendProtocolLogic.SendProtocol_SetStageData(-1,-1);
    }


    public void testPathLogic()
    {
        string s = "aa[]bb";
        StringToUnicode(s);

        // UrlEncode turns the brackets into percent escapes. Decoding with UTF-8 should give back
        // aa[]bb, and both forms are logged for comparison.
        string urlStr = HttpUtility.UrlEncode(s);
        UnityEngine.Debug.LogError(urlStr);
        string urlDecodeStr = HttpUtility.UrlDecode(urlStr, System.Text.Encoding.UTF8);
        UnityEngine.Debug.LogError(urlDecodeStr);
        bbb();
    }

    /**输出\ 或者是 ，，，，TMD*/
    public void bbb()
    {
        //如果要输出 " 的话,那么就用引号去声明要输出的字符串,不然  "的前面会多一个\  //
        string s = "abc\"def";
        string s1 = @"abc\""def";   // \ 反斜杠后面  奇数个时,就一个"  偶数个时, 就两个 \\ //
        // s logs abc"def. The verbatim s1 keeps the backslash as a literal and reads the doubled
        // quote as one, so it logs abc\"def.
        UnityEngine.Debug.Log(s);
        UnityEngine.Debug.Log(s1);
    }

    /**特殊字符替换 */
    public static string StringToUnicode(string inputText)
    {
        char[] charbuffers = inputText.ToCharArray();
        byte[] buffer;
        StringBuilder br = new StringBuilder();
        for (int i = 0; i < charbuffers.Length; i++)
        {
            buffer = System.Text.Encoding.Unicode.GetBytes(charbuffers[i].ToString());
            br.Append(string.Format("\\u{0:X2}{1:X2}", buffer[1], buffer[0]));
        }
        return br.ToString();
    }

    /** 获取排位数据 */
    public void getMatchLogic()
    {
        SendProtocolLogic.SendProtocol_MatchGet();
    }

    /** 获取跟用户有关的排位数据 */
    public void getUserMatchLogic()
    {
        SendProtocolLogic.SendProtocol_MatchUserGet();
    }

    /** 设置用户排位数据 */
    public void setUserMatchLogic()
    {
        DefaultSystemOfVector vector = new DefaultSystemOfVector();
        KeyValue item = null;
        // A fixed test coin string and the Inspector's match_id go into the same vector as the
        // column list.
        item = new KeyValue("coinStr", "123456789012345");
        vector.putData(item);
        item = new KeyValue("matchId", match_id.ToString());
        vector.putData(item);
        // Logs the plain encode() text while the pair carries encodeOfURL(). It reads the current
        // column system, not the match-stage one that SendProtocol_MatchUserSet uses.
        UnityEngine.Debug.LogError(ColumnManager.Instance().getCurColumnSystem().encode());
        item = new KeyValue("petListJson", ColumnManager.Instance().getCurColumnSystem().encodeOfURL());
        vector.putData(item);
        SendProtocolLogic.SendProtocol_MatchUserSet(vector);
    }

    /** 获取合成的数据 */
    public void getUpLvPetLogic()
    {
        SendProtocolLogic.SendProtocol_GetSynthesispet();
    }

    /** 测试审核版本 */
    public void test_ios_editorLogic()
    {
        SendProtocolLogic.SendProtocol_GetServerExamineGameVer();
    }
}
