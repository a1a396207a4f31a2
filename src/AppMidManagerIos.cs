using UnityEngine;

/// <summary>
/// iOS bridge: the native plugin answers these on a device; without one each call is logged and
/// gives the empty answer.
/// </summary>
public class AppMidManagerIos : AppMidManager
{
    public override string Device_GetUUID()
    {
        Debug.Log("AppMidManagerIos device_getUUID: no native plugin");
        return "";
    }

    public override string Device_GetIDFA()
    {
        Debug.Log("AppMidManagerIos device_getIDFA: no native plugin");
        return "";
    }

    public override string Device_GetDeviceName()
    {
        Debug.Log("AppMidManagerIos device_getDeviceName: no native plugin");
        return "";
    }
}
