/// <summary>
/// 资源版本: name is the app version ("1.2.0"), code the resource version within it.
/// </summary>
public class ResVer
{
    public string name;
    public int code;
    public int channelId;
}
