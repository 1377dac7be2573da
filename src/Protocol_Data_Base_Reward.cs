/*
 * Shared reward shape: a type code, plus a reward number and a count, both held as strings.
 */
using UnityEngine;


public class Protocol_Data_Base_Reward
{
    public int type;//personal_datacontent
    public string rewardNum;//倍速抽奖的额处理。

    public string num;//数量。

}
