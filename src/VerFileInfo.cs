/// <summary>
/// 版本文件里的一个资源文件: path relative to the resource folder (e.g. "luas_lua.ab/main.lua"), size in bytes, MD5 in hex.
/// </summary>
public class VerFileInfo
{
    public string name;
    public long size;
    public string md5;
}
