using System;

/// <summary>
/// 资源路径拆分: an asset path "dir/.../name" names the bundle by its folders and the asset by its last part.
/// </summary>
public static class StringHelper
{
    /// <summary>
    /// Bundle parts: "Effect/Fire/fire_01" -> ["Effect", "Fire"]; a one-part path is its own bundle: "UI_Object" -> ["UI_Object"].
    /// </summary>
    public static string[] GetSplitAB(string path)
    {
        string[] parts = path.Split('/');
        if (parts.Length <= 1)
        {
            return parts;
        }
        string[] ab = new string[parts.Length - 1];
        Array.Copy(parts, ab, ab.Length);
        return ab;
    }

    /// <summary>
    /// Asset name part: "Effect/Fire/fire_01" -> ["fire_01"].
    /// </summary>
    public static string[] StringToSplit(string path)
    {
        string[] parts = path.Split('/');
        return new string[] { parts[parts.Length - 1] };
    }

    /// <summary>
    /// Bundle parts of a map path, split like any asset path.
    /// </summary>
    public static string[] GetMapSplitAB(string path)
    {
        return GetSplitAB(path);
    }

    /// <summary>
    /// Asset name part of a map path.
    /// </summary>
    public static string[] GetMapSplitName(string path)
    {
        return StringToSplit(path);
    }
}
