/// <summary>
/// 登录服务器的回复: data_dict is the ServerDataDict as JSON text.
/// </summary>
public class ServerInfo
{
    public string data_dict;
}
