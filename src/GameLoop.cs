using System;

/// <summary>
/// Engine callbacks forwarded by GameInit; managers hook their per-frame work here.
/// </summary>
public static class GameLoop
{
    public static Action onStart;
    public static Action onUpdate;
    public static Action onEnable;
    public static Action onDisable;
    public static Action onLateUpdate;
    public static Action onFixedUpdate;
    public static Action onDestroy;
    public static Action onApplicationQuit;
    public static Action<bool> onApplicationPause;
    public static Action<bool> onApplicationFocus;
}
