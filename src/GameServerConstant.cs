/**服务器相关常量
 * */
public class GameServerConstant
{
    //是否启用输入账户密码注册登录流程
    //使用本地存储数据登录,如果没有存储数据才会出现输入账户密码界面

    public const bool LOGIC_AUTO_REGEDIT = false;

    /** 自动根据设备状态自动登录
     * true 如果设备登录成功，自动用设备token登录
     */
    public const bool LOGIC_REGISTER_NEXT_AUTO_LOGIN_TOKEN = true;
    

} 
