// Issue "Build": the event routing that the start rests on, and the currency arithmetic on StringMath.
using UnityEngine;
using Xunit;

public class BuildTests
{
    [Fact]
    public void EventFiredUnderOneNameReachesTheListenerOfItsPartnerName()
    {
        using var g = new Game();
        var loading = Object.FindObjectOfType<LoadingLogic>();
        loading.SendGetServerData();
        // NetManagerSubLogic fires HTTP_GET_PROTOCOL; LoadingLogic listens to ADD_RECEIVE_PROTOCOL
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.HTTP_GET_PROTOCOL, GzEventParam.GetParam(ProtocolConstant.PID_SYNC_USER_DATA));
        Assert.Equal(1, loading.waitProtocolList.getKeyValueOfKey((int)GameEventKey.LOGIN_PASS).getValueOfInt());
        Assert.Equal(0, loading.waitProtocolList.getKeyValueOfKey((int)GameEventKey.USER_GAME_DATA).getValueOfInt());
        // NetManagerSubLogic fires HTTP_LOGIN_SUCCESS; GameServerData listens to EVENT_LOGIN_SUCCESS and starts loading
        Singleton<GameServerData>.Instance.gsLoginData.token = "t";
        GzEventManager.Instance().triggerEvent(IxrerenMessageType.HTTP_LOGIN_SUCCESS);
        Assert.NotEqual(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
    }

    [Fact]
    public void CurrencyArithmeticKeepsBigValuesExact()
    {
        using var g = Game.LoggedIn();
        var cs = CurrencySystem.Instance();
        // 99999999999999999999 is above long's maximum (about 9.22e18), so the value goes in as a
        // string; adding "1" must carry through all twenty nines to give 21 digits.
        cs.setValueOfType(CurrencyType.Coin, "99999999999999999999");
        cs.addValueOfIgnoreCurrencyType(CurrencyType.Coin, "1", false);
        Assert.Equal("100000000000000000000", cs.getCurrencyValueOfProtocol(CurrencyType.Coin));
        var coin = cs.getItemOfKey((int)CurrencyType.Coin);
        // The held value is now 10^20; the test expects isBig to be true for a smaller argument
        // and false for an equal one, so equality does not count.
        Assert.True(coin.isBig("99999999999999999999"));
        Assert.False(coin.isBig("100000000000000000000"));
        // 10^20 minus 99999999999999999999 is 1, and the expected text "1" has no leading zeros.
        cs.subValueOfIgnoreCurrencyType(CurrencyType.Coin, "99999999999999999999");
        Assert.Equal("1", cs.getCurrencyValueOfProtocol(CurrencyType.Coin));
    }
}
