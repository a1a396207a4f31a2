/// <summary>
/// 单例基类: GetInstance() creates the instance on first use; Init() is left to the caller.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T s_Instance;

    public static T GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new T();
        }
        return s_Instance;
    }

    public virtual void Init()
    {
    }
}
