/*
 * Keeps one persistent scene object named AppMidCallback that receives string messages.
 * Ad_Callback only logs them, while Event_callBack also hands each message to a Lua function
 * through APP.EventManager.
 */
using UnityEngine;

[System.Serializable]
public class UdidStruct
{
    public string id;
    public UdidStruct()
    {
        id = "";
    }
}

public class AppMidCallback : MonoBehaviour
{
    private static object _lock = new object();
    private static AppMidCallback _instance;
    public static AppMidCallback Init()
    {
        // The lock lets concurrent first calls see the same _instance, so only one object is
        // created.
        lock (_lock)
        {
            if (null == _instance)
            {
                GameObject obj = GameObject.Find("AppMidCallback");
                if (null == obj)
                {
                    obj = new GameObject("AppMidCallback");
                    _instance = obj.AddComponent<AppMidCallback>();
                    // The component is passed here, and Unity then keeps its whole GameObject
                    // alive across scene loads.
                    GameObject.DontDestroyOnLoad(_instance);
                }
                else
                {
                    // If an object with this name exists without the component, this yields null
                    // and the next call searches again.
                    _instance = obj.GetComponent<AppMidCallback>();
                }
            }
            return _instance;
        }
    }

    public void Ad_Callback(string msg)
    {
        Debug.Log("AdUtil Ad_Callback" + msg);
    }

    public void Event_callBack(string msg)
    {
        Debug.Log("====Event_callBack===" + msg);
        APP.EventManager.CallLuaFunc("callback_mobile_platforms_sdk_event_message",msg);
    }
}
