/*
 * Collects analytics records as semicolon-separated text lines and uploads them in batches over
 * HTTP. AddGrowingData builds each record from a common prefix (user id, device id, channel,
 * version, timestamp and a persistent counter) followed by an event-specific tail supplied by
 * AppActive, NetworkError, HotUpdate or ClientError. Records wait in a list until Update, which
 * Init hooks into the game loop, finds that the next-check time has passed or that more than 15
 * records are queued. It then sends all queued records as one JSON array in a URL query and clears
 * the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowingManager : Singleton<GrowingManager>
{
    public int ClientCountId
    {
        get
        {
            // Defaults to 1 when nothing is stored yet; each write is saved at once, so the
            // counter survives restarts.
            return PlayerPrefs.GetInt("eventtime", 1);
        }
        set
        {
            PlayerPrefs.SetInt("eventtime", value);
            PlayerPrefs.Save();
        }
    }

    public string ClientUID
    {
        get
        {
            return PlayerPrefs.GetString("uid", "");
        }
        set
        {
            PlayerPrefs.SetString("uid", value);
            PlayerPrefs.Save();
        }
    }

    public override void Init()
    {
        GameLoop.onUpdate += this.Update;
        APP.LogErrorCatch.Init();
    }


    public void AddGrowingData(string content)
    {
        string createDateString = TimeHelper.NowString("yyyy/MM/dd HH:mm:ss");
        // The post-increment reads the property and then stores value plus one: with 1 stored,
        // eventCount is 1 and 2 is saved.
        int eventCount = APP.GrowingManager.ClientCountId++;
        int channelId = APP.AppMidManager.Device_GetChannelId();
        // A device channel id of 0 falls back to the channel id from the local version info.
        if (channelId == 0)
        {
            channelId = APP.GlobalConfigComponent.LocalVerInfo.resVer.channelId;
        }

        string sendItemContent = ClientUID + ";" + APP.AppMidManager.Device_GetUUID() + string.Format(";{0}", channelId) + string.Format(";{0}_{1}", APP.GlobalConfigComponent.LocalVerInfo.resVer.name, APP.GlobalConfigComponent.LocalVerInfo.resVer.code) + ";" + createDateString + string.Format(";{0}", eventCount);
        __GrowingDataList.Add(sendItemContent + content + "\n");
    }

    private List<string> __GrowingDataList = new List<string>();
    private int __MaxSingleCount = 15;
    private int __UpdateTime = 5;
    private int __LastCheckTime = 0;
    private void Update()
    {
        long checkTime = TimeHelper.ClientNow();
        int growingCount = __GrowingDataList.Count;
        // Example: with the mark at 100 and the clock at 90, nothing is sent until 16 records are
        // queued or the clock passes 100.
        if (checkTime > __LastCheckTime || growingCount > __MaxSingleCount)
        {
            if (growingCount > 0)
            {
                try
                {
                    string uuid = Singleton<MiddleApi>.GetInstance().InitAppMidManager().Device_GetUDID();
                    this.SendGrowingMessage(uuid, "client", this.DataToUrl());
                    __GrowingDataList.Clear();
                    // Moves the next check __UpdateTime past the current clock value, in whatever
                    // units TimeHelper.ClientNow returns.
                    __LastCheckTime = (int)checkTime + __UpdateTime;
                }
                catch (System.Exception)
                {
                    // The batch is cleared even when sending throws, so those records are dropped
                    // and the timer waits for the next interval.
                    __GrowingDataList.Clear();
                    __LastCheckTime = (int)checkTime + __UpdateTime;
                }
            }
        }
    }


    /// <summary>
    /// 发送统计数据
    /// </summary>
    /// <param name="uuid"></param>
    /// <param name="tableName"></param>
    /// <param name="data_list"></param>
    public void SendGrowingMessage(string uuid, string tableName, string data_list)
    {
        string sendUrl = "http://" + APP.GlobalConfigComponent.ServerInfo.log_ip + "/upload_log_interface?uuid=" + uuid + "&table_name=" + tableName + "&data=" + data_list;
        APP.HttpClent.GetCSharpContentAsync(sendUrl);
    }

    public string DataToUrl()
    {
        return System.Uri.EscapeDataString(JsonHelper.ToJson(__GrowingDataList)).Replace(' ', '+');
    }

    public void AppActive()
    {
        // The default applies only when no value is stored; writing it back fixes the first launch
        // time for all later calls.
        string firstStartTime = PlayerPrefs.GetString("firstStartTime", TimeHelper.NowString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.SetString("firstStartTime", firstStartTime);
        // A null IDFA becomes an empty field, so the record keeps the same number of separators.
        string idfaStr = APP.AppMidManager.Device_GetIDFA() == null ? "" : APP.AppMidManager.Device_GetIDFA();
        string itemContext = ";100;" + firstStartTime + string.Format(";{0}", APP.AppMidManager.Device_GetApnType()) + ";" + APP.AppMidManager.Device_GetDeviceName() + ";" + APP.AppMidManager.Device_GetUDID() + ";" + idfaStr;
        this.AddGrowingData(itemContext);
    }

    public void NetworkError(string scene, string errorMsg)
    {
        string itemContext = ";103" + string.Format(";{0}", APP.AppMidManager.Device_GetApnType()) + ";" + scene + ";" + errorMsg;
        this.AddGrowingData(itemContext);
    }

    public void HotUpdate(string id, string upToVersion, string isNeedUpdate)
    {
        string strNeedUpdate = "";
        // An empty flag adds no trailing field; for example, "1" appends ";1" after the network
        // type.
        if (isNeedUpdate.Length != 0)
        {
            strNeedUpdate = ";" + isNeedUpdate;
        }
        string itemContext = ";" + id + ";" + upToVersion + string.Format(";{0}{1}", APP.AppMidManager.Device_GetApnType(), strNeedUpdate);
        this.AddGrowingData(itemContext);
    }


    public void ClientError(string scene, string errorMsg)
    {
        // Tags the record with event code 104, followed by the scene and the message.
        string itemContext = ";104;" + scene + ";" + errorMsg;
        this.AddGrowingData(itemContext);
    }
}
