using System.Web;
using LitJson;

/// <summary>
/// 这个是最基础的系统了
/// 用于数据SAVE,LOAD，甚至网络通信 系统
/// </summary>
/// 
public abstract class ABS_BaseSystemOfGroup
{
    /// <summary>
    /// 清除记录 
    /// </summary>
    public virtual void clear()
    {
    }

    /// <summary>
    /// 编码为JSON 需要 JSON支持  ###尽量避免 复杂结构，转换成纯粹的数据对象
    /// </summary>
    /// <returns>The to.</returns>
    public virtual string encode()
    {
        return JsonMapper.ToJson(this);
    }

    /// <summary>
    /// 编码为JSON 需要 JSON支持  ###尽量避免 复杂结构，转换成纯粹的数据对象
    /// </summary>
    /// <returns>The to.</returns>
    public virtual string encodeOfURL()
    {
        return HttpUtility.UrlEncode(encode());
    }
}
