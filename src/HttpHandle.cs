/// <summary>
/// http 返回处理接口 (Https.handle)
/// </summary>
public interface HttpHandle
{
    void addHandle(CreateHttpParam param);
}
