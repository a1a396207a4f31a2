public static class Define
{
    /// <summary>
    /// if not open local AB mode, run this flag.
    /// </summary>
    public static bool IsAsync = true;

    public static bool IsEditorMode = false;
    
    /// <summary>
    /// 是否是开发阶段
    /// </summary>
    public static bool IsDevelopmentBuild = false;
    
    /// <summary>
    /// 是否开启热更新
    /// </summary>
    public static bool IsHotfix = true;

    /// <summary>
    /// Fixed platform flags: Android is on, the other two are off.
    /// </summary>
    public static bool IsWinPc = false;
    public static bool IsAndroid = true;
    public static bool IsIphone = false;
}
