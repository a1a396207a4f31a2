using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Http 请求 on System.Net.Http.
/// </summary>
public class HttpClents
{
    private HttpClient client;

    public HttpClents()
    {
        client = new HttpClient();
        client.Timeout = TimeSpan.FromSeconds(30);
    }

    /// <summary>
    /// GET url: the response body, or "" when the request fails or the status is not a success.
    /// </summary>
    public async Task<string> GetServerInfoAsync(string url)
    {
        try
        {
            using (HttpResponseMessage response = await client.GetAsync(url))
            {
                if (!response.IsSuccessStatusCode)
                {
                    Debug.LogWarning("GetServerInfoAsync " + url + " : " + (int)response.StatusCode);
                    return "";
                }
                return await response.Content.ReadAsStringAsync();
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("GetServerInfoAsync " + url + " : " + e.Message);
            return "";
        }
    }

    /// <summary>
    /// Sends a GET (e.g. a log upload); the body, or "" on failure.
    /// </summary>
    public Task<string> GetCSharpContentAsync(string url)
    {
        return GetServerInfoAsync(url);
    }
}
