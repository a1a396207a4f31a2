using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// 游戏内部加载类
/// 一旦配置后使用，因为有所有的公共，内部加载路径
/// 唯一驱动整个游戏、构造游戏内部加载机制
/// </summary>
public partial class GameLoader : Singleton<GameLoader>
{
}
