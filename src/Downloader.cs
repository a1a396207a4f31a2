/*
 * Drives the startup screen. It fetches login server info over HTTP, then either checks and
 * downloads asset bundles before loading the "Init" scene, or goes straight to the scene when
 * Define.IsWinPc is true. InitUI wires up status text, a progress bar and a single button, whose
 * click handlers are cleared and replaced for each state: retry fetch, retry download, or open the
 * download page. Update shows download speed and progress while a download runs. LoadInitScene
 * animates the bar while the scene loads in the background and lets it activate only once the bar
 * passes 100.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// 初始化更新以及登录服务器
/// </summary>
public class Downloader : MonoBehaviour
{
    private GComponent ui;
    private GTextField gText;
    private GProgressBar gProgress;
    private GButton gButton;
    private BundleDownloader bundleDownloader;
    private bool isDone; // 资源更新是否完成
    /// <summary>
    /// Time at which the speed estimate next refreshes, once per second.
    /// </summary>
    private float nextTime;
    private long lastAlreadyDownloadBytes;
    /// <summary>
    /// Smoothed bytes-per-second estimate shown in the status text.
    /// </summary>
    private long nowAlreadyDownloadBytes;
    private AsyncOperation op;

    private void Awake()
    {
        APP.NetworkManager.CreateServer("Http");
        // Unity logging is switched off entirely when the config key is "pro_config".
        if(APP.GlobalConfigComponent.GlobalProto.ConfigKey == "pro_config")
        {
            UnityEngine.Debug.unityLogger.logEnabled = false;
        }
    }

    void Start()
    {
        InitUI();
        GetService();
    }

    private void InitUI()
    {
        UIConfig.defaultFont = "FZCuYuan-M03S";
        ui = gameObject.GetComponent<UIPanel>().ui;
        gText = ui.GetChild("title").asTextField;
        gButton = ui.GetChild("download_btn").asButton;
        gProgress = ui.GetChild("progress_bar").asProgress;
        gProgress.value = 0;
        gButton.visible = false;
    }

    private async void GetService()
    {
        // Cleared first because GetServerInfoError adds this method as a handler; without this,
        // each retry would stack another call.
        gButton.onClick.Clear();
        gButton.visible = false;
        gText.text = "正在获取服务器地址";

        string address = APP.GlobalConfigComponent.GlobalProto.Address;
        string configKey = APP.GlobalConfigComponent.GlobalProto.ConfigKey;
        string url = "http://" + address + "/query_login_server" + "?config_key=" + configKey;

        string responseStr = await APP.HttpClent.GetServerInfoAsync(url);

        // && binds tighter than ||, so this is an error when the response contains both "html" and
        // "500", or when it is empty.
        if (responseStr.Contains("html") && responseStr.Contains("500") || String.IsNullOrEmpty(responseStr))
        {
            // 连接静态文件服务器失败，http连接失败或者静态文件服务器单机模式故障
            GetServerInfoError();
            return;
        }

        try
        {
            // A failure in either nested JSON decode is treated as a fetch failure and shows the
            // retry button.
            ServerInfo serverInfo = JsonHelper.FromJson<ServerInfo>(responseStr);
            APP.GlobalConfigComponent.SetServerInfoStr(serverInfo.data_dict);
            APP.GlobalConfigComponent.SetServerInfo(JsonHelper.FromJson<ServerDataDict>(serverInfo.data_dict));
        }
        catch (System.Exception)
        {
            GetServerInfoError();
            return;
        }

        APP.GrowingManager.Init();
        APP.GrowingManager.AppActive();

        if (!Define.IsWinPc)
        {
            InitDownLoad();
        }
        else
        {
            StartCoroutine("LoadInitScene");
        }
    }


    /// <summary>
    /// 根据窗口显示的不同操作逻辑所分的方法
    /// </summary>
    private void GetServerInfoError()
    {
        gText.text = "服务器地址获取失败，请重试";
        gButton.onClick.Add(GetService);
        gButton.visible = true;
        gButton.text = "重 试";
    }

    private void InitDownLoad()
    {
        bundleDownloader = new BundleDownloader();
        bundleDownloader.isStart = true;
        gText.text = "正在检查更新";
        StartDownLoad();
    }

    private async void StartDownLoad()
    {
        // While isDone is false, Update shows live progress; it becomes true once this attempt
        // finishes, whatever the outcome.
        isDone = false;
        gButton.onClick.Clear();
        if (await DownloadBundle())
        {
            APP.GrowingManager.HotUpdate("113", bundleDownloader.hostHotVer, "");

            bundleDownloader.SaveDownloadData(); // 保存数据

            gText.text = "资源更新完成";
            gProgress.value = 100;
            StartCoroutine("LoadInitScene");
        }
        else
        {
            string downUrl = APP.GlobalConfigComponent.ServerInfo.download_url;

            // The download-page button appears only when a newer app is required and a download
            // URL is present; other failed statuses show no button.
            if (bundleDownloader.downloaderStatus == DownloaderStatus.NeedUpdate && downUrl != null && downUrl != "")
            {
                gButton.visible = true;
                gText.text = "版本过旧，请下载最新版本";
                gButton.text = "前往下载";
                gButton.onClick.Add(NeedUpdate);
            }
            else if (bundleDownloader.downloaderStatus == DownloaderStatus.NeedHotUpdate)
            {
                gButton.visible = true;
                // The retry button reruns this method, which resets isDone and clears this handler
                // before trying again.
                gButton.onClick.Add(StartDownLoad);
                gButton.text = "重 试";
                gText.text = "资源下载失败，请检查网络是否正常";
                bundleDownloader.Dispose();
                UnityEngine.Debug.LogError("资源下载失败，请检查资源服务器是否正常运行");
            }
        }
        isDone = true;
    }

    private async Task<bool> DownloadBundle()
    {
        gButton.visible = false;
        // The download runs only if StartAsync reports success; otherwise false is returned, and
        // StartDownLoad inspects downloaderStatus.
        bool result = await bundleDownloader.StartAsync();
        if (result)
        {
            return await bundleDownloader.DownloadAsync();
        }
        return result;
    }
    public void NeedUpdate()
    {
        Application.OpenURL(APP.GlobalConfigComponent.ServerInfo.download_url);
    }

    void Update()
    {
        // Runs every frame before the early return, so GameLoop subscribers tick even when no
        // download is active.
        GameLoop.onUpdate?.Invoke();

        // Progress text is drawn only while a downloader exists, isStart is false and the attempt
        // hasn't finished.
        if (bundleDownloader == null || bundleDownloader.isStart || isDone)
        {
            return;
        }

        if (UnityEngine.Time.time > nextTime)
        {
            nextTime = UnityEngine.Time.time + 1.0f;
            // Averages the bytes gained since the last refresh with the previous estimate: if it
            // was 100 and 300 bytes arrived, it becomes 200.
            nowAlreadyDownloadBytes = (bundleDownloader.AlreadyDownloadBytes - lastAlreadyDownloadBytes + nowAlreadyDownloadBytes) / 2;
            lastAlreadyDownloadBytes = bundleDownloader.AlreadyDownloadBytes;
        }
        // Math.Abs keeps the shown rate non-negative if the byte count ever drops.
        gText.text = $"{BytesToString(Math.Abs(nowAlreadyDownloadBytes))}/s\n{bundleDownloader.Progress}%-{BytesToString(bundleDownloader.AlreadyDownloadBytes)}/{BytesToString(bundleDownloader.TotalSize)}";
        gProgress.value = bundleDownloader.Progress;
    }

    private string BytesToString(long longSize)
    {
        double size = longSize;
        string[] units = new string[] { "B", "KB", "MB", "GB", "TB", "PB" };
        double mod = 1024.0;
        int i = 0;
        // Divides by 1024 until the value is below 1024: 1536 becomes 1.5 at index 1, giving
        // "1.5KB".
        while (size >= mod)
        {
            size /= mod;
            i++;
        }
        return Math.Round(size, 2) + units[i];
    }

    IEnumerator LoadInitScene()
    {
        gText.text = "更新完成，正在进入游戏";
        yield return new WaitForSeconds(1.0f);

        int displayProgress = 0;
        int toProgress = 0;

        op = SceneManager.LoadSceneAsync("Init");
        // With activation held back, Unity reports progress only up to 0.9, which is what ends the
        // first loop.
        op.allowSceneActivation = false;

        while (op.progress < 0.9f)
        {
            toProgress = (int)(op.progress * 100);
            // Steps of 23 can overshoot the target: reaching 90 shows 23, 46, 69, then 92.
            while (displayProgress < toProgress)
            {
                //此处修改进度条加载速度
                displayProgress += 23;
                gProgress.value = displayProgress;
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }

        toProgress = 100;
        // Then climbs in steps of 10 to at least 100 (from 92 it ends at 102) before the scene is
        // allowed to activate.
        while (displayProgress < toProgress)
        {
            displayProgress += 10;
            gProgress.value = displayProgress;
            yield return new WaitForEndOfFrame();
        }
        op.allowSceneActivation = true;
    }
}
