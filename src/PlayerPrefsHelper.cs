using UnityEngine;

/// <summary>
/// 本地存储的设备信息
/// </summary>
public class PlayerPrefsHelper : Singleton<PlayerPrefsHelper>
{
    private const string DeviceTestUDIDKey = "DeviceTestUDID";

    /// <summary>
    /// "" when none has been stored.
    /// </summary>
    public string GetDeviceTestUDID()
    {
        return PlayerPrefs.GetString(DeviceTestUDIDKey, "");
    }

    public void SetDeviceTestUDID(string udid)
    {
        PlayerPrefs.SetString(DeviceTestUDIDKey, udid);
        PlayerPrefs.Save();
    }
}
