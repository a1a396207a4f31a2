using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// 资源热更新: compares the server's version file (ServerDataDict.res_url + "/version.json", a LocalVerInfo)
/// with the local version and fetches the resource files that differ into PathHelper.AppHotfixResPath.
/// </summary>
public class BundleDownloader
{
    private const string RemoteVersionFile = "version.json";
    private const string HotVersionFile = "HotVersion.json";

    /// <summary>
    /// Set by the caller when the check starts; cleared once downloaded bytes begin to arrive.
    /// </summary>
    public bool isStart;
    public DownloaderStatus downloaderStatus = DownloaderStatus.None;

    /// <summary>
    /// Server resource version "name_code".
    /// </summary>
    public string hostHotVer = "";
    public long AlreadyDownloadBytes;
    public long TotalSize;

    /// <summary>
    /// 0..100
    /// </summary>
    public int Progress
    {
        get { return TotalSize <= 0 ? 100 : (int)(AlreadyDownloadBytes * 100 / TotalSize); }
    }

    private HttpClient client;
    private string resUrl;
    private LocalVerInfo remoteVerInfo;
    private bool isNewVersion;
    private List<VerFileInfo> downloadList = new List<VerFileInfo>();

    private HttpClient Client
    {
        get
        {
            if (client == null)
            {
                client = new HttpClient();
                client.Timeout = TimeSpan.FromSeconds(60);
            }
            return client;
        }
    }

    /// <summary>
    /// false with NeedUpdate when the app is older than the server's resources need, false with NeedHotUpdate when
    /// the version file cannot be had; true otherwise, with the files to fetch when the server's resources are newer.
    /// </summary>
    public async Task<bool> StartAsync()
    {
        downloaderStatus = DownloaderStatus.None;
        downloadList.Clear();
        remoteVerInfo = null;
        isNewVersion = false;
        AlreadyDownloadBytes = 0;
        TotalSize = 0;

        LocalVerInfo packaged = APP.GlobalConfigComponent.LocalVerInfo;
        LocalVerInfo local = LoadLocalVerInfo();
        hostHotVer = string.Format("{0}_{1}", local.resVer.name, local.resVer.code);

        ServerDataDict serverInfo = APP.GlobalConfigComponent.ServerInfo;
        if (serverInfo == null || string.IsNullOrEmpty(serverInfo.res_url))
        {
            Debug.LogWarning("BundleDownloader: 没有资源地址, 跳过更新");
            return true;
        }
        resUrl = serverInfo.res_url.TrimEnd('/');

        try
        {
            string text = await Client.GetStringAsync(resUrl + "/" + RemoteVersionFile);
            remoteVerInfo = JsonHelper.FromJson<LocalVerInfo>(text);
        }
        catch (Exception e)
        {
            Debug.LogWarning("BundleDownloader: 获取版本文件失败 " + e.Message);
            downloaderStatus = DownloaderStatus.NeedHotUpdate;
            return false;
        }
        hostHotVer = string.Format("{0}_{1}", remoteVerInfo.resVer.name, remoteVerInfo.resVer.code);

        // The installed app's version is the packaged one; resources built for a newer app need a new install.
        if (CompareVersion(remoteVerInfo.resVer.name, packaged.resVer.name) > 0)
        {
            downloaderStatus = DownloaderStatus.NeedUpdate;
            return false;
        }

        if (remoteVerInfo.resVer.code > local.resVer.code)
        {
            isNewVersion = true;
            foreach (VerFileInfo file in remoteVerInfo.files)
            {
                if (IsChanged(file))
                {
                    downloadList.Add(file);
                    TotalSize += file.size;
                }
            }
            if (downloadList.Count > 0)
            {
                downloaderStatus = DownloaderStatus.NeedHotUpdate;
            }
        }
        return true;
    }

    /// <summary>
    /// Fetches the files StartAsync listed; a file is written only when its size and MD5 match the version file.
    /// false with NeedHotUpdate when one fails.
    /// </summary>
    public async Task<bool> DownloadAsync()
    {
        AlreadyDownloadBytes = 0;
        try
        {
            foreach (VerFileInfo file in downloadList)
            {
                byte[] data = await DownloadFile(resUrl + "/" + file.name);
                if (data.Length != file.size || !string.Equals(GetMD5(data), file.md5, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("校验失败 " + file.name);
                }
                string path = PathHelper.AppHotfixResPath + "/" + file.name;
                CopyPackagedBundle(file.name);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("BundleDownloader: 下载失败 " + e.Message);
            downloaderStatus = DownloaderStatus.NeedHotUpdate;
            return false;
        }
        downloadList.Clear();
        downloaderStatus = DownloaderStatus.None;
        return true;
    }

    /// <summary>
    /// Keeps the server's version as HotVersion.json, which is then the local version (APP.ClientVersion reads it).
    /// </summary>
    public void SaveDownloadData()
    {
        if (remoteVerInfo == null || !isNewVersion)
        {
            return;
        }
        Directory.CreateDirectory(PathHelper.AppHotfixResPath);
        File.WriteAllText(PathHelper.AppHotfixResPath + "/" + HotVersionFile, JsonHelper.ToJson(remoteVerInfo));
    }

    /// <summary>
    /// Closes the connection; a later StartAsync opens a new one.
    /// </summary>
    public void Dispose()
    {
        if (client != null)
        {
            client.Dispose();
            client = null;
        }
    }

    private LocalVerInfo LoadLocalVerInfo()
    {
        string hotPath = PathHelper.AppHotfixResPath + "/" + HotVersionFile;
        if (File.Exists(hotPath))
        {
            try
            {
                LocalVerInfo hot = JsonHelper.FromJson<LocalVerInfo>(File.ReadAllText(hotPath));
                if (hot != null && !string.IsNullOrEmpty(hot.resVer.name))
                {
                    return hot;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("BundleDownloader: HotVersion.json 无法读取 " + e.Message);
            }
        }
        return APP.GlobalConfigComponent.LocalVerInfo;
    }

    /// <summary>
    /// The local copy (hot-update first, else packaged) is missing or differs in size or MD5.
    /// </summary>
    private bool IsChanged(VerFileInfo file)
    {
        string path = PathHelper.HotOrPackaged(file.name);
        if (!File.Exists(path) || new FileInfo(path).Length != file.size)
        {
            return true;
        }
        return !string.Equals(GetMD5(File.ReadAllBytes(path)), file.md5, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A bundle is a folder loaded from one place, so before the first changed file of a bundle is written the
    /// packaged bundle is copied into the hot-update folder.
    /// </summary>
    private void CopyPackagedBundle(string fileName)
    {
        int slash = fileName.IndexOf('/');
        if (slash < 0)
        {
            return;
        }
        string bundle = fileName.Substring(0, slash);
        string hotDir = PathHelper.AppHotfixResPath + "/" + bundle;
        string packagedDir = Application.streamingAssetsPath + "/" + bundle;
        if (Directory.Exists(hotDir) || !Directory.Exists(packagedDir))
        {
            return;
        }
        foreach (string src in Directory.GetFiles(packagedDir, "*", SearchOption.AllDirectories))
        {
            string dst = hotDir + "/" + Path.GetRelativePath(packagedDir, src);
            Directory.CreateDirectory(Path.GetDirectoryName(dst));
            File.Copy(src, dst, true);
        }
    }

    private async Task<byte[]> DownloadFile(string url)
    {
        using (HttpResponseMessage response = await Client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
        {
            response.EnsureSuccessStatusCode();
            using (Stream stream = await response.Content.ReadAsStreamAsync())
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] buffer = new byte[64 * 1024];
                int read;
                while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                    AlreadyDownloadBytes += read;
                    isStart = false;
                }
                return ms.ToArray();
            }
        }
    }

    private static string GetMD5(byte[] data)
    {
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLower();
        }
    }

    /// <summary>
    /// Dotted version compare: "1.10.0" > "1.9.2"; a missing part counts as 0.
    /// </summary>
    private static int CompareVersion(string a, string b)
    {
        string[] pa = (a ?? "").Split('.');
        string[] pb = (b ?? "").Split('.');
        for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
        {
            int x, y;
            int.TryParse(i < pa.Length ? pa[i] : "0", out x);
            int.TryParse(i < pb.Length ? pb[i] : "0", out y);
            if (x != y)
            {
                return x.CompareTo(y);
            }
        }
        return 0;
    }
}
