using UnityEngine;


public class GzSecret : Singleton<GzSecret>
{
    public bool addCurrency;    //是否增加货币
    public bool subCurrency;    //是否扣除货币

    public CurrencyType ct = CurrencyType.Diamonds;
    public string value = "100";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //处理那种测试的东西
        if (addCurrency)
        {
			addCurrency = false;

			CurrencySystem.Instance().addValueOfIgnoreCurrencyType( ct , value , true);

            SendProtocolLogic.SendProtocol_SetCurrencyData(ct, value);
        }

		if(subCurrency){
			subCurrency = false;

			CurrencySystem.Instance().subValueOfIgnoreCurrencyType( ct , value );
		}


	}
}
