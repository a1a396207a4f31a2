using System;
using System.Globalization;

/// <summary>
/// 时间工具
/// </summary>
public static class TimeHelper
{
    /// <summary>
    /// Local time now in the given format, e.g. "yyyy/MM/dd HH:mm:ss" -> "2024/05/01 13:45:00".
    /// </summary>
    public static string NowString(string format)
    {
        return DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 客户端当前时间: seconds since 1970-01-01 UTC.
    /// </summary>
    public static long ClientNow()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
