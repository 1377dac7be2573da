/// <summary>
/// 引导使用次数统计 (imgGuide)
/// </summary>
public class NormalPropUseStatics : Singleton<NormalPropUseStatics>
{
    //教学显示次数
    private int teachNum = 0;

    public int getTeachNum()
    {
        return teachNum;
    }

    /// <summary>
    /// Only increments; nothing in this class resets or caps the count.
    /// </summary>
    public void addTeachNum()
    {
        teachNum++;
    }
}
