/// <summary>
/// 服务器信息: log server "host:port", app store link, and the resource address (base URL of the version file and resource files).
/// </summary>
public class ServerDataDict
{
    public string log_ip;
    public string download_url;
    public string res_url;
}
