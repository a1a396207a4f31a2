/*
 * Custom ToLua file loader. The constructor registers it as the shared LuaFileUtils instance and
 * turns zip reading off. ReadFile then returns bytes only for names listed in ToluaCoreLuaFile.
 */
using LuaInterface;
using UnityEngine;


/// <summary>
/// 自定义Lua加载器
/// </summary>
public class CustomLuaLoader : LuaFileUtils
{
    public CustomLuaLoader()
    {
        LuaFileUtils.instance = this;
        beZip = false;
    }

    public override byte[] ReadFile(string fileName)
    {
        //后缀匹配
        fileName = fileName.ToLower();
        // Every name is lower-cased, so "Game" becomes "game.lua". tolua.lua and main.lua already
        // carry the suffix and keep their names.
        if (fileName != "tolua.lua" && fileName != "main.lua")
        {
            fileName += ".lua";
        }
        if (APP.GlobalConfigComponent.ToluaCoreLuaFile.ContainsKey(fileName))
        {
            return Singleton<MiddleApi>.GetInstance().GetFileDataFromByte(fileName);
        }
        Debug.Log("++++++++++++++++fileName+++++++++++++++" + fileName);
        Debug.Log(APP.GlobalConfigComponent.ToluaCoreLuaFile.ContainsKey(fileName));
        return null;
    }
}
