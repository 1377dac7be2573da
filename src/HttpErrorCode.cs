/*
 * Per-request error state: setError flips one flag that both hasError and isNotNet report, while
 * code is a plain field.
 */
using UnityEngine;

public class HttpErrorCode
{
    /// <summary>
    /// 希望 为1 表示没网
    /// </summary>
    bool notNet = false;
    public bool isNotNetAuthority = false;
    public int code = 0;

    public bool hasError()
    {
        return notNet;
    }
    public bool isNotNet()
    {
        return notNet;
    }

    public void setError()
    {
        notNet = true;
    }
}
