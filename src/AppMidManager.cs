/*
 * Base manager that returns editor and desktop defaults for device, network, channel and ad
 * queries. Instance creates the platform subclass from the Define flags on first access and caches
 * it in s_Instance. On iPhone it also calls AppMidCallback.Init, so the callback object exists
 * before any message arrives. On Android it skips that call. Every query is virtual, so a subclass
 * can replace one and keep the default for the rest.
 */
using UnityEngine;
using System;
using System.Text;

public class AppMidManager
{
    /// <summary>
    /// Used only by this base class; the Android overrides keep the channel id on the Java side
    /// instead.
    /// </summary>
    private int channelId = 0;
    protected static AppMidManager s_Instance = null;
    public static AppMidManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                if (Define.IsEditorMode || Define.IsWinPc)
                {
                    s_Instance = new AppMidManager();
                }
                else if (Define.IsIphone)
                {
                    s_Instance = new AppMidManagerIos();
                }
                else if (Define.IsAndroid)
                {
                    s_Instance = new AppMidManagerAndroid();
                }
                //2019-10-16 不在游戏启动初始化广告。初始化广告放在合规弹窗结束后，所以暂时不能在此初始化监听
                if (Define.IsIphone || Define.IsAndroid)
                {
                    // The test is for the exact type, so the callback object is set up for
                    // AppMidManagerIos and skipped for AppMidManagerAndroid.
                    if (typeof(AppMidManagerAndroid) != s_Instance.GetType())
                    {
                        AppMidCallback.Init();
                    }
                }
            }
            return s_Instance;
        }
    }

    public virtual string Device_GetUUID()
    {
        return "";
    }

    //0 未知网络，10没网络，11wifi链接，14手机网络链接
    public virtual int Device_GetApnType()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return 10;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return 11;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return 14;
        }
        // Reached only if internetReachability is none of the three values tested above.
        return -11;
    }

    public virtual string Device_GetDeviceInfo()
    {
        return "";
    }

    public virtual string Device_GetDeviceName()
    {
        return "pc";
    }

    public virtual string Device_GetUDID()
    {
        if (Define.IsWinPc || Define.IsEditorMode)
        {
            string PhysicalAddress = "";
            // Takes the interface described as "en0" if it is reached first. Otherwise it keeps
            // the first non-empty physical address. If every address is empty, the loop still ends
            // and the last empty one is returned.
            foreach (System.Net.NetworkInformation.NetworkInterface n in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (n.Description == "en0")
                {
                    PhysicalAddress = n.GetPhysicalAddress().ToString();
                    break;
                }
                PhysicalAddress = n.GetPhysicalAddress().ToString();
                if (PhysicalAddress != "")
                {
                    break;
                }
            }
            return PhysicalAddress;
        }
        else
        {
            // A UDID saved by an earlier call is reused, so the value stays the same across calls
            // and runs.
            string udid = Singleton<PlayerPrefsHelper>.GetInstance().GetDeviceTestUDID();
            if (udid != null && udid != "")
            {
                return Singleton<PlayerPrefsHelper>.GetInstance().GetDeviceTestUDID();
            }

            //方式2
            char[] rs = { 'a', 'b', 'c', 'd', 'e', 'f', 'g' };
            // Builds "mac_", then seven letters picked at random from a to g, then
            // persistentDataPath. An example is "mac_" + "gacbbfd" + the data path.
            StringBuilder inBuilder = new StringBuilder(rs.Length);
            for (int i = 0; i < rs.Length; i++)
            {
                inBuilder.Append(rs[UnityEngine.Random.Range(0, rs.Length)]);
            }
            inBuilder.Append(Application.persistentDataPath);
            // Inserting at index 0 after the appends puts the prefix ahead of the random letters.
            inBuilder.Insert(0, "mac_");
            // Saving the result is what makes the next call take the reuse branch above.
            Singleton<PlayerPrefsHelper>.GetInstance().SetDeviceTestUDID(inBuilder.ToString());
            return inBuilder.ToString();
        }
    }

    public virtual string Device_GetIDFA()
    {
        return "";
    }

    public virtual void Device_SetChannelId(int value)
    {
        channelId = value;
    }

    public virtual int Device_GetChannelId()
    {
        return channelId;
    }

    public virtual string App_GetChannelNickname()
    {
        return "";
    }
    public virtual int Device_getOperator()
    {
        return 0;
    }

    public virtual void Ad_loadVideo(string adId)
    {
        APP.EventManager.CallLuaFunc("callback_load_video");
    }

    public virtual void Ad_loadAndShowVideo(int positionId, int taskId, int sdkId, string adId)
    {
        // Only positionId reaches Lua; taskId, sdkId and adId are ignored here.
        APP.EventManager.CallLuaFunc("callback_play_video", positionId);
    }

    public virtual string CallTest()
    {
        return "this is pc test";
    }
}
