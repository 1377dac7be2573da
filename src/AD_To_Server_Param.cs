/// <summary>
/// Ad record holding a key and two flags, isLook and isSend.
/// </summary>
public class AD_To_Server_Param
{
    public string key;
    public bool isLook;
    public bool isSend;
}
