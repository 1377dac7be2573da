using UnityEngine;

public class TurnDictManager : ABS_SystemOfVectorOfLongT<TurnDictSystem>
{
  /// <summary>
  /// 转盘类型 默认类型
  /// </summary>
    public const int TURN_TYPE_DEFAULT = 1;

      /// <summary>
      /// 转盘类型 比赛类型
      /// </summary>
    public const int TURN_TYPE_MATCH = 3;

    /// <summary>
    /// 专属转盘
    /// </summary>
    public const int TURN_TYPE_SHARE_BONUS1 = 101;

   /// <summary>
   /// 4人转盘
   /// </summary>
    public const int TURN_TYPE_SHARE_BONUS2 = 101;
    /// <summary>
    /// 10
    /// </summary>
    public const int TURN_TYPE_SHARE_BONUS3 = 101;
    /// <summary>
    /// 30
    /// </summary>
    public const int TURN_TYPE_SHARE_BONUS4 = 101;
    private static TurnDictManager instance;
    public static TurnDictManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TurnDictManager();
                instance.SystemName = "转盘";
            }
            return instance;
        }
    }

    public TurnDictManager()
        : base()
    {

    }


    /// <summary>
    /// 获取转盘信息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public TurnDictItem getTurnDictItem(int type, int key)
    {
        return getItemOfKey(type).getItemOfKey(key);
    }

    /// <summary>
    /// 根据显示index获取 对应索引的数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="showindex"></param>
    /// <returns></returns>
    public TurnDictItem getTurnDictItemOfIndex(int type, int showindex)
    {
        return getItemOfKey(type).getItemOfShowIndex(showindex);
    }

    public TurnDictSystem getDefaultTurn()
    {
        return getItemOfKey(TURN_TYPE_DEFAULT);
    }

    public TurnDictSystem getMatchTurn()
    {
        return getItemOfKey(TURN_TYPE_MATCH);
    }


}
