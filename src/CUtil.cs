using System.IO;
using System.Text;

/// <summary>
/// 通用工具
/// </summary>
public static class CUtil
{
    /// <summary>
    /// Plain concatenation of the parts, in order.
    /// </summary>
    public static string CombineString(params string[] parts)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string part in parts)
        {
            sb.Append(part);
        }
        return sb.ToString();
    }

    /// <summary>
    /// "a/b/c.txt" -> "c.txt"
    /// </summary>
    public static string GetFileName(string path)
    {
        return Path.GetFileName(path);
    }

    /// <summary>
    /// "a/b/c.txt" -> "c"
    /// </summary>
    public static string GetFilenameNotSuffix(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }
}
