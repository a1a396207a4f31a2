/// <summary>
/// 游戏启动类
/// </summary>
public static class APP
{
	public static bool GameInit = false;
	#region 网络

	/// <summary>
	/// Http接口
	/// </summary>
	public static HttpClents HttpClent
	{
		get
		{
			// Reuses the HTTP client that NetworkManager already holds. If GetHttp returns null,
			// one is built with CreateHttp(null, null).
			var http = NetworkManager.GetHttp();
			if (http == null)
			{
				http = NetworkManager.CreateHttp(null, null);
			}
			return http;
		}
	}

	/// <summary>
	/// tcp
	/// </summary>
	public static NetworkManager NetworkManager
	{
		// Nothing is cached on APP; each access asks Singleton<NetworkManager>.GetInstance again.
		get
		{
			return Singleton<NetworkManager>.GetInstance();
		}
	}

	#endregion

	/// <summary>
	/// ab加载管理
	/// </summary>
	public static ABResources ABResources { get { return Singleton<ABResources>.GetInstance(); } }

	/// <summary>
	/// 资源管理行数
	/// </summary>
	public static AssetManager AssetManager { get { return Singleton<AssetManager>.GetInstance(); } }

	/// <summary>
	/// 配表管理行数
	/// </summary>
	public static ConfigManager ConfigManager { get { return Singleton<ConfigManager>.GetInstance(); } }

	/// <summary>
	/// 事件管理行数
	/// </summary>
	public static EventManager EventManager { get { return Singleton<EventManager>.GetInstance(); } }

	/// <summary>
	/// 战斗管理
	/// </summary>
	public static FightManager FightManager { get { return Singleton<FightManager>.GetInstance(); } }

	/// <summary>
	/// LogErrorCatch sends captured client errors through this manager.
	/// </summary>
	public static GrowingManager GrowingManager { get { return Singleton<GrowingManager>.GetInstance(); } }

	/// <summary>
	/// 第三方
	/// </summary>
	public static AppMidManager AppMidManager { get { return Singleton<MiddleApi>.GetInstance().InitAppMidManager(); } }

	/// <summary>
	/// global:: is needed because the bare name GlobalConfigComponent inside APP means this
	/// property.
	/// </summary>
	public static GlobalConfigComponent GlobalConfigComponent { get { return global::GlobalConfigComponent.Instance; } }

	public static string ClientVersion
	{
		// Gives "name_code", so name "1.2" with code 5 gives "1.2_5". HotVersion.json is read and
		// parsed on every access. It is used only if it exists and has a non-empty resVer.name.
		// Otherwise the LocalVerInfo in GlobalConfigComponent is used.
		get
		{
			string resPath = System.IO.Path.Combine(PathHelper.AppHotfixResPath, "HotVersion.json");
			if (System.IO.File.Exists(resPath))
			{
				LocalVerInfo local = JsonHelper.FromJson<LocalVerInfo>(System.IO.File.ReadAllText(resPath));
				if (!string.IsNullOrEmpty(local.resVer.name))
				{
					return string.Format("{0}_{1}", local.resVer.name, local.resVer.code);
				}
			}
			return string.Format("{0}_{1}", GlobalConfigComponent.LocalVerInfo.resVer.name, GlobalConfigComponent.LocalVerInfo.resVer.code);
		}
	}

	public static LogErrorCatch LogErrorCatch
	{
		get { return Singleton<LogErrorCatch>.GetInstance(); }
	}

	public static UnionADManager UnionADManager
	{
		get { return Singleton<UnionADManager>.GetInstance(); }
	}
}
