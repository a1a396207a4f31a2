/// <summary>
/// 全局配置 (GlobalProto.json): login server address "host:port" and the config key sent to it.
/// </summary>
public class GlobalProto
{
    public string Address;
    public string ConfigKey;
}
