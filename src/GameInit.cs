/*
 * Drives the Lua-scripted game from a persistent Unity object built on LuaClient. Each Unity
 * lifecycle callback is forwarded to the matching GameLoop delegate inside a try/catch, so an
 * exception is logged rather than thrown into Unity. OnLoadFinished starts the config load and the
 * asset bundle setup, and registers the bundle-backed FairyGUI loaders. Update then polls
 * ConfigManager until loading is done and runs InitGame once. InitGame reloads the Lua entry
 * scripts, calls init_game and binds each string constant of EventNames to a Lua function.
 * APP.GameInit becomes true only after that and gates the calls into Lua from Update and from the
 * pause and focus callbacks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Reflection;
using LuaInterface;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

public class GameInit : LuaClient
{
    /// <summary>
    /// Collects log text through Log while the subscription made in GenActionJson is active.
    /// </summary>
    private string strLog = "";

    void Start()
    {
        // Lets the CPU run at most two frames ahead of the GPU.
        QualitySettings.maxQueuedFrames = 2;

        // Keeps this object, and the Lua state it owns, alive when another scene is loaded.
        DontDestroyOnLoad(gameObject);
        try
        {
            GameLoop.onStart?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }



    protected override void OnLoadFinished()
    {
        DateTime before = DateTime.Now;
        Singleton<ConfigManager>.GetInstance().StartLoadConfigZip();
        APP.ABResources.Init();


        base.OnLoadFinished();

        // Registered here so every FairyGUI GLoader and GLoader3D created afterwards resolves its
        // external url through the asset bundles.
        FairyGUI.UIObjectFactory.SetLoaderExtension(typeof(LoaderFromAB));
        FairyGUI.UIObjectFactory.SetLoader3DExtension(typeof(LoaderFromAB3D));


        DateTime after = DateTime.Now;
        TimeSpan ts = after.Subtract(before);
        Debug.Log("OnLoadFinished ts" + ts.ToString("g"));

    }

    IEnumerator CreateLoading()
    {
        GameObject go = new GameObject("Loading");
        go.layer = 5;

        FairyGUI.UIPackage.AddPackage("FairyGUI/hot_update");

        var panel = go.AddComponent<FairyGUI.UIPanel>();
        panel.packageName = "hot_update";
        panel.componentName = "hot_update";
        panel.fitScreen = FairyGUI.FitScreen.FitSize;
        panel.CreateUI();
        FairyGUI.GProgressBar progress = panel.ui.GetChild("progress_bar").asProgress;
        FairyGUI.GTextField title = panel.ui.GetChild("title").asTextField;
        progress.value = 100;
        title.text = "正在加载配置......";

        yield return new WaitForEndOfFrame();
        DateTime before = DateTime.Now;
        AsyncOperation op = SceneManager.LoadSceneAsync("game");
        // With activation off, Unity holds the load at progress 0.9 until activation is allowed,
        // so the loop below waits for exactly that point.
        op.allowSceneActivation = false;

        while (op.progress < 0.9f)
        {
            yield return new WaitForEndOfFrame();
        }

        op.allowSceneActivation = true;
        DateTime after = DateTime.Now;
        TimeSpan ts = after.Subtract(before);
        Debug.Log("ControlManager=== InitGame==" + ts.ToString("g")); 
        InitGame();
    }



    protected override LuaFileUtils InitLoader()
    {
        if (Define.IsEditorMode)
        {
            return new LuaResLoader();
        }
        else
        {
            return new CustomLuaLoader();
        }
    }

    protected override void OpenLibs()
    {
        base.OpenLibs();
        OpenCJson();
    }

    /// <summary>
    /// Appends each message followed by a CRLF; the stack trace and log type are dropped.
    /// </summary>
    void Log(string msg, string stackTrace, LogType type)
    {
        strLog += msg;
        strLog += "\r\n";
    }




    void Update()
    {
        try
        {
            GameLoop.onUpdate?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }

        // isDone is cleared right after InitGame, so one finished config load starts the game once
        // rather than every frame.
        if (Singleton<ConfigManager>.GetInstance().isDone)
        {
            InitGame();
            Singleton<ConfigManager>.GetInstance().isDone = false;
        }
        // update_game runs after the GameLoop update, and only once InitGame has finished.
        if (APP.GameInit)
        {
            APP.EventManager.CallLuaFunc("update_game");
        }
    }

    void OnEnable()
    {
        try
        {
            GameLoop.onEnable?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnDisable()
    {
        try
        {
            GameLoop.onDisable?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void LateUpdate()
    {
        try
        {
            GameLoop.onLateUpdate?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void FixedUpdate()
    {
        try
        {
            GameLoop.onFixedUpdate?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnDestroy()
    {
        base.OnDestroy();
        try
        {
            GameLoop.onDestroy?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnApplicationPause(bool isPause)
    {
        try
        {
            GameLoop.onApplicationPause?.Invoke(isPause);
            if (APP.GameInit)
            {
                APP.EventManager.CallLuaFunc("callback_on_application_pause", isPause);
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnApplicationFocus(bool isFocus)
    {
        try
        {
            GameLoop.onApplicationFocus?.Invoke(isFocus);
            if (APP.GameInit)
            {
                APP.EventManager.CallLuaFunc("callback_on_application_focus", isFocus);
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }


    public void BeforeBundleLoad(string script)
    {
        // The script text comes from MiddleApi; on null the failure is logged and nothing runs, so
        // the caller carries on without that module.
        string fileData = Singleton<MiddleApi>.GetInstance().getFileDataFromScript(script);
        if (fileData == null)
        {
            Debugger.LogError("**** fail to get lua module file: " + script);
            return;
        }
        // The script name doubles as the chunk name shown in Lua errors.
        luaState.DoString(fileData, script);
    }

    void InitGame()
    {
        // Cleared first so Update and the pause and focus callbacks stop calling into Lua while
        // the scripts are reloaded.
        APP.GameInit = false;

        APP.ABResources.LoadBundle("luas_lua.ab");
        // The bundle holding the scripts is loaded first, then myrequire.lua runs before main.lua.
        BeforeBundleLoad("myrequire.lua");
        BeforeBundleLoad("main.lua");

        LuaFunction func = luaState.GetFunction("init_game", true);
        func.BeginPCall();
        // init_game receives the Luas folder with a trailing slash, for example DataPath followed
        // by /Logic/Luas/.
        func.Push(PathHelper.DataPath + "/" + "Logic" + "/" + "Luas" + "/");
        func.PCall();
        func.EndPCall();
        func.Dispose();

  

        // GetRawConstantValue only works on const fields, so every public field of EventNames must
        // be a constant. Each string constant serves as both the event name and the name of the
        // global Lua function registered for it.
        FieldInfo[] fields = typeof(EventNames).GetFields();
        foreach (FieldInfo field in fields)
        {
            if (typeof(string) == field.GetRawConstantValue().GetType())
            {
                APP.EventManager.AddLuaFunc((string)field.GetRawConstantValue(), luaState.GetFunction((string)field.GetRawConstantValue(), true));
            }
        }


        APP.GameInit = true;
    }

    void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        try
        {
            GameLoop.onApplicationQuit?.Invoke();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
        // Removes the subscription that GenActionJson adds.
        Application.logMessageReceived -= Log;
    }
    public string GenActionJson()
    {
        Application.logMessageReceived += Log;
        new LuaResLoader();
        // Builds a fresh Lua state by hand and repeats what OpenLibs does. It then adds three
        // search paths under Logic\Luas: the folder itself, then the ?\init.lua pattern and the
        // ?\?.lua pattern.
        luaState = new LuaInterface.LuaState();
        base.OpenLibs();
        OpenCJson();
        luaState.LuaSetTop(0);
        Bind();
        string newPath = PathHelper.DataPath + "\\" + "Logic" + "\\" + "Luas";
        luaState.AddSearchPath(newPath);
        string lastPath = PathHelper.DataPath + "\\" + "Logic" + "\\" + "Luas" + "\\" + "?\\init.lua";
        luaState.AddSearchPath(lastPath);
        string lastPath1 = PathHelper.DataPath + "\\" + "Logic" + "\\" + "Luas" + "\\" + "?\\?.lua";
        luaState.AddSearchPath(lastPath1);
        luaState.Start();
        APP.ABResources.LoadBundle("luas_lua.ab");
        BeforeBundleLoad("myrequire.lua");
        BeforeBundleLoad("main.lua");
        LuaFunction func = luaState.GetFunction("out_action_file", true);
        func.BeginPCall();
        func.Push(PathHelper.DataPath + "/" + "Logic" + "/" + "Luas" + "/");
        func.PCall();
        // The string result is read while the call is still open, before EndPCall.
        string json = func.CheckValue<string>();
        func.EndPCall();
        func.Dispose();
        Debug.Log("GenActionJson");
        return json;
    }
}
