using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 网络管理: holds the HTTP client the game uses.
/// </summary>
public class NetworkManager : Singleton<NetworkManager>
{
    private HttpClents http;

    /// <summary>
    /// Creates the client of the given kind; "Http" is the one kind there is.
    /// </summary>
    public void CreateServer(string serverType)
    {
        if (serverType == "Http")
        {
            CreateHttp(null, null);
            return;
        }
        Debug.LogError("NetworkManager.CreateServer: 不支持的类型 " + serverType);
    }

    /// <summary>
    /// null until one is created.
    /// </summary>
    public HttpClents GetHttp()
    {
        return http;
    }

    /// <summary>
    /// A new client replacing the current one (requests already sent on the old one go on); every caller passes
    /// null for baseAddress and headers, and full URLs.
    /// </summary>
    public HttpClents CreateHttp(string baseAddress, Dictionary<string, string> headers)
    {
        http = new HttpClents();
        return http;
    }
}
