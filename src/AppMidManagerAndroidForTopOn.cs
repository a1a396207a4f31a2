/*
 * Sends each device, channel and ad request to static methods of the same Java class used by
 * AppMidManagerAndroid, logging each result. Its overrides match AppMidManagerAndroid one for one.
 * AppMidManager.Instance does not construct this class, so it runs only if other code creates it.
 * Ad_loadVideo keeps the base version, which calls the Lua callback directly.
 */
using UnityEngine;
public class AppMidManagerAndroidForTopOn : AppMidManager
{
    /// <summary>
    /// Bound when the object is built; every override below calls through this one handle.
    /// </summary>
    private AndroidJavaClass mJavaClass = new AndroidJavaClass("com.unity3d.jallelix.util.JNI");
    public AppMidManagerAndroidForTopOn() : base()
    {
    }

    public override string Device_GetUDID()
    {
        string ret = "";
        if (mJavaClass != null)
        {
            // A string result comes back as the UDID from Java; the base fallback of a MAC address
            // or a stored random id is not used.
            ret = mJavaClass.CallStatic<string>("device_getUDID");
            Debug.Log("===mJavaClass.CallStatic=udid==" + ret);
        }
        else
        {
            Debug.Log("device_getUDID  mJavaClass error");
        }
        return ret;
    }

    public override int Device_GetApnType()
    {
        // -1 stays only if the Java call is skipped; otherwise the Java side supplies the network
        // type.
        int ret = -1;
        if (mJavaClass != null)
        {

            ret = mJavaClass.CallStatic<int>("device_getApnType");
            Debug.Log("===mJavaClass.CallStatic=networkInfo==" + ret);
        }
        else
        {
            Debug.Log("device_getApnType  mJavaClass error");
        }
        return ret;
    }

    public override string Device_GetDeviceInfo()
    {
        string ret = "";
        if (mJavaClass != null)
        {
            // Device info comes only from Java; the base version would return an empty string.
            ret = mJavaClass.CallStatic<string>("device_getDeviceInfo");
            Debug.Log("===mJavaClass.CallStatic=deviceInfo==" + ret);
        }
        else
        {
            Debug.Log("device_getDeviceInfo  mJavaClass error");
        }
        return ret;
    }

    public override string Device_GetDeviceName()
    {
        string ret = "";
        if (mJavaClass != null)
        {
            // Replaces the base result "pc" with the name the Java method reports.
            ret = mJavaClass.CallStatic<string>("device_getDeviceName");
            Debug.Log("===mJavaClass.CallStatic=deviceName==" + ret);
        }
        else
        {
            Debug.Log("device_getDeviceName  mJavaClass error");
        }
        return ret;
    }

    public override string Device_GetUUID()
    {
        string ret = "";
        if (mJavaClass != null)
        {
            // Passes the fixed string argument "shooter", as the Android manager does.
            ret = mJavaClass.CallStatic<string>("device_getUUID", "shooter");
            Debug.Log("===mJavaClass.CallStatic=uuid==" + ret);
        }
        else
        {
            Debug.Log("device_getUUID  mJavaClass error");
        }
        return ret;
    }

    public override string Device_GetIDFA()
    {
        string ret = "";
        if (mJavaClass != null)
        {
            ret = mJavaClass.CallStatic<string>("device_getIDFA");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + ret);
        }
        else
        {
            Debug.Log("device_getIDFA  mJavaClass error");
        }

        // A null Java result becomes an empty string here, unlike the other string getters in this
        // class.
        if (ret == null)
        {
            ret = "";
        }
        return ret;
    }

    public override string App_GetChannelNickname()
    {
        string ret = "";
        if (mJavaClass != null)
        {
            // The channel nickname is read fresh from Java on every call, with no caching.
            ret = mJavaClass.CallStatic<string>("app_getChannelNickname");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + ret);
        }
        else
        {
            Debug.Log("app_getChannelNickname  mJavaClass error");
        }
        return ret;
    }

    public override void Device_SetChannelId(int value)
    {
        if (mJavaClass != null)
        {
            // The id is stored only on the Java side; the base channelId field is not touched.
            mJavaClass.CallStatic("device_setChannelId", value);
            Debug.Log("===mJavaClass.CallStatic=channelId==" + value);
        }
        else
        {
            Debug.Log("device_setChannelId  mJavaClass error");
        }
    }

    public override int Device_GetChannelId()
    {
        int ret = 0;
        if (mJavaClass != null)
        {
            // The id is read back from Java, so it reflects what Device_SetChannelId sent there.
            ret = mJavaClass.CallStatic<int>("device_getChannelId");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + ret);
        }
        else
        {
            Debug.Log("device_getChannelId  mJavaClass error");
        }
        return ret;
    }

    public override int Device_getOperator()
    {
        // 0 is returned only if the Java call is skipped.
        int ret = 0;
        if (mJavaClass != null)
        {
            ret = mJavaClass.CallStatic<int>("device_getOperator");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + ret);
        }
        else
        {
            Debug.Log("device_getOperator  mJavaClass error");
        }
        return ret;
    }

    public override void Ad_loadAndShowVideo(int positionId, int taskId, int sdkId, string adId)
    {
        if (mJavaClass != null)
        {

            // All four ad arguments go to Java, and no Lua callback is fired from here.
            mJavaClass.CallStatic("ad_loadAndShowVideo", positionId, taskId, sdkId, adId);
            Debug.Log("===mJavaClass.CallStatic=Ad_loadAndShowVideo==");
        }
        else
        {
            Debug.Log("Ad_loadAndShowVideo  mJavaClass error");
        }
    }

    public override string CallTest()
    {
        string ret = "";
        if (mJavaClass != null)
        {
            // Returns what the Java method returns, in place of the base string "this is pc test".
            ret = mJavaClass.CallStatic<string>("call_test");
            Debug.Log("===mJavaClass.call_test=udid==" + ret);
        }
        else
        {
            Debug.Log("call_test  mJavaClass error");
        }
        return ret;
    }
}
