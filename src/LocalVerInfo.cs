using System.Collections.Generic;

/// <summary>
/// 版本信息: the packaged LocalVerInfo.json, the server's version file and the saved HotVersion.json share this form.
/// </summary>
public class LocalVerInfo
{
    public ResVer resVer = new ResVer();
    public List<VerFileInfo> files = new List<VerFileInfo>();
}
