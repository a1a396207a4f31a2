/// <summary>
/// iOS bridge: the native plugin answers on a device; without one the base class gives its answers.
/// </summary>
public class AppMidManagerIos : AppMidManager
{
}
