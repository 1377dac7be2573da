/// <summary>
/// netManager 消息管理器 所有http请求必须发送发送协议 -
/// 处理完http之后必须调用addHandle 才会执行 处理逻辑
/// 否则程序中抛异常 说明 没有处理整条链路
/// 
/// 对于请求 建立 CreateHttpParam 响应处理 NetBaseManager
/// 
/// 主要处理过程：
/// 每帧检测是 NetBaseManager 是否有没有处理数据，
/// 如果有就处理 handleOfEmpty(CreateHttpParam param) 即处理接口
/// 处理返回的数据
/// </summary>
public class NetManager : Singleton<NetManager> {

    public NetManagerSubLogic netManagertLogic = new NetManagerSubLogic();

    public void Update() {
        netManagertLogic.Update();
    }

    public void init() {
        netManagertLogic.init();
    }

    public void addHandle(CreateHttpParam param) {
        netManagertLogic.addHandle(param);
    }

    public void addSend(CreateHttpParam param) {
        netManagertLogic.needSend.Add(param);
    }

    public void reSend(CreateHttpParam param) {
        netManagertLogic.needSend.Insert(0, param);
    }
}
