/*
 * Creates and tracks the pieces of a fight: members, bullets and obstacles keyed by id, looping
 * effects keyed by model path, pooled coins grouped by model path, and props. Scene prefabs come
 * from asset bundles and are instantiated under the "Map" object, after which every mesh renderer
 * under Map is grouped by shared material and statically batched. Camera, shadow, audio and
 * sandbox calls are forwarded to a CameraCtrl found on "CameraRoot" when the singleton is built
 * and to a HallUICtrl created by InitSandbox, so those calls need the controllers set first.
 * Release disposes the tracked objects and empties the collections, and the remaining methods are
 * tween, raycast, parenting, positioning and bundle-bookkeeping helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using FairyGUI;

public class FightManager: Singleton<FightManager>{
    /// <summary>
    /// Stored by SetGameState and returned by IsGameStart; nothing in this class reads its value.
    /// </summary>
    private int isGameStart = 0;
    /// <summary>
    /// Filled by indexer assignment, so creating a member with an id already in use replaces the
    /// stored entry.
    /// </summary>
    private Dictionary<int, FightMember> MemberDict = new Dictionary<int, FightMember>();
    private Dictionary<int, FightBullet> BulletDict = new Dictionary<int, FightBullet>();
	private Dictionary<int, FightObstacle> ObstacleDict = new Dictionary<int, FightObstacle>();
	private Dictionary<int, FightEffect> effectDict = new Dictionary<int, FightEffect>();
	/// <summary>
	/// Holds at most one looping effect per model path; CreateLoopEffect reuses an entry, and
	/// StopLoopEffect removes it only when destroying.
	/// </summary>
	private Dictionary<string, FightEffect> loopEffectDict = new Dictionary<string, FightEffect>();
	private Dictionary<int, FightCoin> coinDict = new Dictionary<int, FightCoin>();
	/// <summary>
	/// Coins are kept per model path and reused once CheckIsFree reports true; entries leave the
	/// pool only in Release.
	/// </summary>
	private Dictionary<string, List<FightCoin>> coinPool = new Dictionary<string, List<FightCoin>>();
	/// <summary>
	/// Keyed by the exact path string given to InitScene, and ReleaseScene, GetScene and
	/// GetSceneChild must be given the same string.
	/// </summary>
	private Dictionary<string, GameObject> SceneDict = new Dictionary<string, GameObject>();
    private List<FightProp> propList = new List<FightProp>();
	
	private GameObject MainCamera;
	private CameraCtrl cameraCtrl;
    private HallUICtrl hallUICtrl;
	/// <summary>
	/// Incremented before each new coin gets its id, so ids start at 1; reusing a pooled coin does
	/// not advance it.
	/// </summary>
	private int cointCount = 0;

	/// <summary>
	/// Names loaded through LoadBundle, so each name is loaded once until UnloadBundle removes it.
	/// </summary>
	private List<string> bundlesList = new List<string>();

	/// <summary>
	/// Name of the last scene instance InitScene created, with Unity's "(Clone)" suffix stripped.
	/// </summary>
	string lastSceneName = "";
	/// <summary>
	/// Shared result list for OverlapMemberInSphere; each call clears it, so a list returned
	/// earlier changes on the next call.
	/// </summary>
	List<int> ids = new List<int>();

	/// <summary>
	/// Rebuilt on every InitScene call; maps each shared material to the objects that render with
	/// it.
	/// </summary>
	private Dictionary<Material, List<GameObject>> combineList;
	private GameObject meshRoot;

    /// <summary>
    /// If "CameraRoot" is absent, cameraCtrl stays null; among the camera methods here, only
    /// OpenShadowProjector and CloseShadowProjector test for that.
    /// </summary>
    public FightManager(){
    	MainCamera = GameObject.Find("CameraRoot");
    	if( MainCamera ){
			cameraCtrl = MainCamera.GetComponent<CameraCtrl>();
		}
    }
    
	public void GetFightPosition(){
	}

	//退出程序
	public void ExitApplication(){
		Application.Quit();
	}

	public void Print()
	{
		
	}

    //======sandbox=====
	public GameObject InitSandbox(string[] map_path_list){
		// The bundle name is derived from "UI_Object", and the asset path is that string split on
		// '/', which gives the single element "UI_Object".
		GameObject prefab = GameObjectHelper.GetObjectInABPaths( StringHelper.GetSplitAB("UI_Object"), "UI_Object".Split('/') );
        
		if( prefab == null){
			return null;
		}

		GameObject obj = UnityEngine.Object.Instantiate(prefab); 
		obj.name = "UI_Object";

		// The controller is kept for the later sandbox, map and UI calls; the result is its
		// mapList, or null when the prefab or the component is missing.
		hallUICtrl = obj.GetComponent<HallUICtrl>();
        if( hallUICtrl ){
			hallUICtrl.InitSandbox(map_path_list);
			return hallUICtrl.mapList;
		}
		return null;
	}

	/// <summary>
	/// hallUICtrl must already have been set by InitSandbox.
	/// </summary>
	public GameObject GetSandbox(int index){
		return hallUICtrl.GetSandbox(index);
	}

	public void SetSandboxCanTouch(bool isSwitch){
		hallUICtrl.SetSandboxCanTouch(isSwitch);
	}

    public void InitSandboxCamPos(){
        hallUICtrl.InitSandboxCamPos();
    }
    //=====================

	public void LoadScene(string[] path_list){
		// Each map path is turned into a bundle name by GetMapSplitAB and loaded synchronously,
		// one after another.
		foreach( string bundle_name in path_list ){
			APP.ABResources.LoadBundle( AssetBundleHelper.StringToAB( StringHelper.GetMapSplitAB(bundle_name) ));
		}
	}
	
	/// <summary>
	/// Declared async void, so a caller cannot await it or see when the bundle has finished
	/// loading.
	/// </summary>
	async void loadSceneAsync(string path)
    {
		await APP.ABResources.LoadBundleAsync (AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(path)));
    }

	public void InitScene(string[] path_list){
		// Requires a GameObject named "Map"; the batching pass below scans every renderer under
		// it, including scenes added by earlier calls.
		Transform map_obj = GameObject.Find("Map").transform;
		foreach( string bundle_name in path_list ){
			GameObject game_obj = GameObjectHelper.GetObjectInABPaths( 
				StringHelper.GetMapSplitAB(bundle_name), 
				StringHelper.GetMapSplitName( bundle_name )
			);

			if( game_obj==null ){
				Debug.LogError("FightManager InitScene:obj "+ bundle_name +" 为空");
				continue;
			}

			GameObject obj = UnityEngine.Object.Instantiate(game_obj, map_obj);
			// Only the last successful instance sets this, so a prefab that fails to resolve
			// leaves the earlier name in place.
			lastSceneName = obj.name.Replace("(Clone)",string.Empty);
			// Dictionary.Add throws on a duplicate key, so a path can be initialised again only
			// after ReleaseScene removes it.
			SceneDict.Add(bundle_name, obj);
		}

		// For example, three renderers on material A and two on material B give two lists, so
		// CreateStaticMesh runs twice, with index 1 and then 2.
		MeshRenderer[] meshs = map_obj.GetComponentsInChildren<MeshRenderer>();
		combineList = new Dictionary<Material, List<GameObject>>();
		for (int i = 0; i < meshs.Length; i++)
		{
			Add2CombineList(meshs[i]);
		}
		int index = 0;
		foreach (var item in combineList)
		{
			index ++;
			CreateStaticMesh(item.Value, index);
		}
	}

	public string GetLastSceneName(){
		return lastSceneName;
	}

	private void CreateStaticMesh(List<GameObject> objs, int index)
	{
		if (meshRoot == null)
		{
			meshRoot = new GameObject("CombineMesh");
		}
		// The list is copied into an array because StaticBatchingUtility.Combine takes a
		// GameObject array.
		GameObject[] arr_objs = new GameObject[objs.Count];
		for (int i = 0; i < objs.Count; i++)
		{
			arr_objs[i] = objs[i];
		}
		// The meshes are combined relative to meshRoot, so these objects are expected to stay
		// where they are afterwards.
		StaticBatchingUtility.Combine(arr_objs, meshRoot);
	}

	private void Add2CombineList(MeshRenderer mr)
	{
		// sharedMaterial is the renderer's first material, so an object with several materials is
		// grouped by its first one only, and renderers without a material are skipped.
		if (mr.sharedMaterial != null)
		{
			if (!combineList.ContainsKey(mr.sharedMaterial))
			{
				combineList.Add(mr.sharedMaterial, new List<GameObject>());
			}
			combineList[mr.sharedMaterial].Add(mr.gameObject);
		}
	}

	public Transform GetShadowObjectList(){
		return cameraCtrl.GetShadowObjectList().transform;
	}

	public void OpenShadowProjector(){
		if( cameraCtrl ){
			cameraCtrl.OpenShadowProjector();
		}
	}

	public void CloseShadowProjector(){
		if( cameraCtrl ){
			cameraCtrl.CloseShadowProjector();
		}
	}
	
	/// <summary>
	/// GetComponentsInChildren includes the list object itself, so the name check keeps the root
	/// (and any descendant with the same name) while every other descendant is destroyed.
	/// </summary>
	public void CleanShadowObjectList(){
		GameObject shadow_list = cameraCtrl.GetShadowObjectList();
		Transform[] trans = shadow_list.transform.GetComponentsInChildren<Transform>();
		foreach( Transform _tran in trans ){
			if( _tran.name != shadow_list.name ){
				GameObject.Destroy( _tran.gameObject );
			}
		}
	}

	public void ReleaseScene(string[] path_list){
		foreach( string bundle_name in path_list ){
			// The key is read with the indexer, so every path must be in SceneDict; the key is
			// still removed when the stored object has already been destroyed.
			if( SceneDict[bundle_name] ){
				// The "Ornament" child found through GameObjectHelper is destroyed explicitly
				// before its scene root.
				GameObject ornament = GameObjectHelper.Get(SceneDict[bundle_name], "Ornament") as GameObject;
				if( ornament ){
					GameObject.Destroy(ornament);
				}
				GameObject.Destroy( SceneDict[bundle_name] );
			}
			SceneDict.Remove(bundle_name);
		}
	}

	public GameObject GetScene(string sceneName){
		if( SceneDict.ContainsKey( sceneName ) ){
			return SceneDict[sceneName];
		}
		LuaInterface.Debugger.LogError("GetScene：没有找到 "+ sceneName +" 场景");
		return null;
	}

	/// <summary>
	/// Resolves the child through the ReferenceCollector on the scene root, and logs and returns
	/// null at each step that fails.
	/// </summary>
	public GameObject GetSceneChild(string sceneName, string childName){
		if( SceneDict.ContainsKey( sceneName ) ){
			ReferenceCollector rc;
			if( SceneDict[sceneName].TryGetComponent<ReferenceCollector>(out rc) ){
				GameObject cs = rc.Get<GameObject>(childName);
				if( cs ){
					return cs;
				}
				LuaInterface.Debugger.Log("GetScene: 【"+ sceneName +"】 场景上没有【"+ childName +"】 物体");
				return null;
			}
			LuaInterface.Debugger.Log("GetScene: 【"+ sceneName +"】 场景上没有 【ReferenceCollector】 组件");
			return null;
		}
		LuaInterface.Debugger.Log("GetScene：没有找到 【"+ sceneName +"】 场景");
		return null;
	}

	/// <summary>
	/// Checks only direct children. With the default empty keyWord, every name matches, so the
	/// result is the first child that has an Animator, or null if none has one.
	/// </summary>
	public Animator GetSceneAnimator(GameObject scene, string keyWord=""){
		Animator animator = null;	foreach( Transform _child in scene.transform ){
			if( _child.name.Contains(keyWord) && _child.TryGetComponent<Animator>(out animator) ){
				break;
			}
		}
		return animator;
	}
    
	//创建游戏人物
	public FightMember CreateFightMember(int id, string game_model, float x, float y, float z, float face_x, float face_y, float face_z){
		FightMember _member = new FightMember();
		// The shadow list object is handed over before Initialize runs.
		_member.SetShadowListObject( cameraCtrl.GetShadowObjectList() );
		_member.Initialize(id, game_model, x, y, z, face_x, face_y, face_z);
        MemberDict[id] = _member;
        return _member;
	}

	/// <summary>
	/// Returns null for an empty name or "none"; any other name needs the member to exist and carry
	/// a ReferenceCollector.
	/// </summary>
	public GameObject GetMemberHandingNode(int memberId, string handingNode){
		GameObject bindingObj = null;
		if( !string.IsNullOrEmpty(handingNode) && handingNode != "none"){
			bindingObj = MemberDict[memberId].GetGameObject().GetComponent<ReferenceCollector>().Get<GameObject>(handingNode); 
		}
		return bindingObj;
	}

	/// <summary>
	/// The spawn point is the member's named node. For example, offset_x=1 and offset_z=2 give
	/// node.right*1 + node.forward*2 in world space, while the rotation is the given Euler angles
	/// on their own, not relative to the node.
	/// </summary>
	public FightBullet CreateFightBullet(int id, string gameModel, int memberId, int speed, string handingNode, float rotation_x=0f, float rotation_y=0f, float rotation_z=0f, float offset_x=0f, float offset_y=0f, float offset_z=0f){
		FightBullet _bullet = new FightBullet();
		GameObject bindingObj = null;
		if( !string.IsNullOrEmpty(handingNode) && handingNode != "none"){
			bindingObj = MemberDict[memberId].GetGameObject().GetComponent<ReferenceCollector>().Get<GameObject>(handingNode); 
		}
		Vector3 position = Vector3.zero;
		Vector3 euler = Vector3.zero;
		Vector3 posOffset = Vector3.zero;
		Quaternion rotation = Quaternion.identity;
		if(bindingObj==null){
			// With no node found, the bullet starts at the origin with identity rotation and no
			// offset; the error is logged for any name except "none", including an empty one.
			if(handingNode != "none"){
				Debug.LogError("成员【"+ MemberDict[memberId].GetGameObject().name +"】身上的子弹挂节点"+ handingNode +"不存在");
			}
		}else{
			position = bindingObj.transform.position;

			euler = VectorHelper.ToVector3(rotation_x,rotation_y,rotation_z);
			posOffset = bindingObj.transform.right * offset_x + bindingObj.transform.up * offset_y + bindingObj.transform.forward * offset_z;
			rotation = Quaternion.Euler(euler);
		}
		_bullet.Initialize(id, gameModel, position, speed, rotation, posOffset);
		BulletDict[id] = _bullet;
        return _bullet;
	}
	
	/// <summary>
	/// The effect is not stored in any collection, so the caller is responsible for disposing it.
	/// </summary>
	public FightEffect CreateFightEffect(string game_model, float x, float y, float z, float face_x, float face_y, float face_z, string effectState){
		FightEffect effect = new FightEffect();
		effect.Initialize(game_model, x, y, z, face_x, face_y, face_z, effectState);
		return effect;
	}

	public FightEffect CreateCameraEffect(string game_model, float x=0f, float y=0f, float z=0f, float face_x=0f, float face_y=0f, float face_z=0f, string effectState=""){
		FightEffect effect = new FightEffect();
		effect.Initialize(game_model, x, y, z, face_x, face_y, face_z, effectState);
		// The effect is parented to Camera.main, and then the position is applied again after
		// parenting.
		effect.SetParent( Camera.main.transform );
		effect.SetPosition(x,y,z);
		return effect;
	}
	
	public FightEffect CreateLoopEffect(string game_model, float x=0f, float y=0f, float z=0f, float face_x=0f, float face_y=0f, float face_z=0f){
		string loopState = "loop";
		
		// A repeat call for the same model replays the stored effect and ignores the new position
		// and facing.
		if( loopEffectDict.ContainsKey(game_model) ){
			FightEffect _effect = loopEffectDict[game_model];
			_effect.Play();
			return _effect;
		}

		FightEffect effect = new FightEffect();
		effect.Initialize(game_model, x, y, z, face_x, face_y, face_z, loopState);
		loopEffectDict.Add(game_model, effect);
		return effect;
	}
	
	/// <summary>
	/// Stopping without isDestroy keeps the entry so CreateLoopEffect can replay it. With isDestroy
	/// the effect is returned already disposed, and the method returns null for an unknown model.
	/// </summary>
	public FightEffect StopLoopEffect(string game_model, bool isDestroy=false){
		if( loopEffectDict.ContainsKey(game_model) ){
			FightEffect _effect = loopEffectDict[game_model];
			_effect.Stop();
			
			if( isDestroy ){
				loopEffectDict.Remove( game_model );
				_effect.Dispose();
			}
			return _effect;
		}
		return null;
	}
	
    //创建障碍物
	public FightObstacle CreateFightObstacle(int id, string game_model, float x=0f, float y=0f, float z=0f, float face_x=0f, float face_y=0f, float face_z=0f){
		FightObstacle obstacle = new FightObstacle();
        obstacle.Initialize(id, game_model, x, y, z, face_x, face_y, face_z);
		ObstacleDict[id] = obstacle;
		return obstacle;
	}
	
	//创建自定义障碍物
	public FightObstacle CreateCustomFightObstacle(int id, GameObject game_model_object){
		FightObstacle obstacle = new FightObstacle();
		obstacle.InitializeCustom(game_model_object, id);
		ObstacleDict[id] = obstacle;
		return obstacle;
	}

	//创建一个金币
	public FightCoin CreateFightCoin(string game_model, float x=0f, float y=0f, float z=0f, float face_x=0f, float face_y=0f, float face_z=0f){
		
		//如果已经有个这个模型，则使用旧的
		if( coinPool.ContainsKey(game_model) ){
			FightCoin coin = null;
			List<FightCoin> _coins = coinPool[game_model];
            for( int i=0;i<_coins.Count;i++ ){
                if( _coins[i].CheckIsFree() ){
                    coin = _coins[i];
                    coin.ReInit(x,y,z,face_x,face_y,face_z);
                    return coin;
                }
            }
			// 如果没有，则创建一个
			coin = CreateFightCoinModel(game_model,x,y,z,face_x,face_y,face_z);
			_coins.Add(coin);
			return coin;
		}else{
			//不存在
			List<FightCoin> _coins = new List<FightCoin>();
			coinPool.Add(game_model, _coins);//添加池子
			
			FightCoin coin = CreateFightCoinModel(game_model,x,y,z,face_x,face_y,face_z);
			_coins.Add(coin);//添加到池子
			return coin;
		}
	}



	/// <summary>
	/// Coins built directly through this public method are not added to coinPool.
	/// </summary>
	public FightCoin CreateFightCoinModel(string game_model, float x=0f, float y=0f, float z=0f, float face_x=0f, float face_y=0f, float face_z=0f){
		FightCoin coin = new FightCoin();
		coin.Initialize(game_model, x, y, z, face_x, face_y, face_z);
		cointCount++;
		coin.SetId(cointCount);
		return coin;
	}

	//创建触发器障碍
	public FightObstacle CreateTriggerObstacle(string game_model, int id, float x=0f, float y=0f, float z=0f, float scale_x=0f, float scale_y=0f, float scale_z=0f, float face_x=0f, float face_y=0f, float face_z=0f){
		FightObstacle obstacle = new FightObstacle();
		obstacle.Initialize(id, game_model, x, y, z, face_x, face_y, face_z);
		obstacle.SetScale(scale_x, scale_y, scale_z);
		obstacle.SetTrigger(true);
		ObstacleDict[id] = obstacle;
		return obstacle;
	}

	//创建道具
	public FightProp CreateFightProp(string game_model, float x=0f, float y=0f, float z=0f){
		FightProp prop = new FightProp();
		prop.Initialize(game_model, x, y, z);
		// Props are held only in propList, which Release clears.
		propList.Add(prop);
		return prop;
	}

	public void SetCameraSpeed(float speed){
        cameraCtrl.SetCameraSpeed(speed);
	}

	public void InitHallUICtrl( string map_path_list ){
		// An empty path loads nothing; otherwise this loads both the UI_Object bundle and the map
		// bundle that InitSandbox later instantiates from.
		if( map_path_list.Length>0 ){
			APP.ABResources.LoadBundle( AssetBundleHelper.StringToAB( StringHelper.GetSplitAB("UI_Object") ));
			APP.ABResources.LoadBundle( AssetBundleHelper.StringToAB( StringHelper.GetSplitAB(map_path_list) ));
		}
	}

    public void SetMapMain(bool isMap){
		if( hallUICtrl ){
			hallUICtrl.SetMapMain(isMap);
		}
    }

	//获得大厅是白天还是晚上模式
	public int GetMapDayOrNight(){
		if( hallUICtrl ){
			return hallUICtrl.GetMapDayOrNight();
		}
		// Returns 0 when no HallUICtrl has been created.
		return 0;
	}
    
    //摄像机朝向XYZ动
	public void SetCameraPos(float x,float y,float z){
        cameraCtrl.SetCameraPos(x,y,z);
	}
	public void SetCameraOffset(float offsetX,float offsetY,float offsetZ){
		cameraCtrl.SetCameraOffset(offsetX,offsetY,offsetZ);
	}

	public void SetCameraEulerAngles(float offsetX, float offsetY, float offsetZ){
		cameraCtrl.SetCameraEulerAngles(offsetX, offsetY, offsetZ);
	}

	public CameraCtrl GetCameraCtrl(){
		return cameraCtrl;
	}

	//摄像机跟随一个3d物体
	public void SetCameraFollowVector(Vector3 vector3){
		cameraCtrl.SetCameraMemberPos(vector3);

	}

	/// <summary>
	/// Returns the camera's viewport rect, not the camera itself.
	/// </summary>
	public Rect GetMainCamera(){
		return cameraCtrl.GetCamera().rect;
	}

	public GameObject GetMainCameraRoot(){
		// The camera's transform must have a parent.
		return cameraCtrl.GetCamera().transform.parent.gameObject;
	}

    //播放背景音乐
	public void PlayBackgroundMusic(string audioName, bool isLoop){
        // The clip is loaded from Resources at "Audio/<name>"; a missing file leaves the clip
        // null. Each of the three lines fetches the AudioSource again.
        cameraCtrl.GetBackgroundAS().clip = Resources.Load("Audio/"+audioName) as AudioClip;
        cameraCtrl.GetBackgroundAS().loop = isLoop;
        cameraCtrl.GetBackgroundAS().Play();
	}
    
    //获得一个战场实例
	public FightMember GetFightMember(int id){
        // Returns null for an unknown id, and the bullet lookup below works the same way.
        if( MemberDict.ContainsKey(id) ){
			return MemberDict[id];

		}
		return null;
	}
	//获得一个战场实例
	public FightBullet GetFightBullet(int id){
        if( BulletDict.ContainsKey(id) ){
			return BulletDict[id];

		}
		return null;
	}

	public Vector3 GetMembersCenter(int selfId, int otherId){
		FightMember member_1 = GetFightMember( selfId );
		FightMember member_2 = GetFightMember( otherId );
		Vector3 vec_pos;
		// With no second member, the first member's position is returned.
		if( member_2 == null ){
			vec_pos = member_1.GetGameObject().transform.position;
			return vec_pos;
		}

		Vector3 pos_1 = member_1.GetGameObject().transform.position;
		Vector3 pos_2 = member_2.GetGameObject().transform.position;
		// Screen-space points. Their z keeps the camera depth, so ScreenToWorldPoint maps back at
		// the same distance.
		Vector3 pos_1_screen = Camera.main.WorldToScreenPoint(pos_1);
		Vector3 pos_2_screen = Camera.main.WorldToScreenPoint(pos_2);
		// By default the result is the world-space midpoint. Only the second member's screen x is
		// clamped when the two are on opposite sides.
		vec_pos = (pos_1+pos_2)/2f;
		// For example, with Screen.width 1920, the first member at x=200 and the second at x=1800:
		// 1800 is greater than 1620, so the second point is moved to x=1620 and projected back
		// before averaging with the first member's real position.
		if( pos_1_screen.x < 500 && pos_2_screen.x > ( Screen.width - 300) ){
			pos_2_screen.x = ( Screen.width - 300);
			vec_pos = ( pos_1 + Camera.main.ScreenToWorldPoint(pos_2_screen) )/2f;
		}else if( pos_1_screen.x > Screen.width - 500 && pos_2_screen.x < 300 ){
			pos_2_screen.x = 300;
			vec_pos = ( pos_1 + Camera.main.ScreenToWorldPoint(pos_2_screen) )/2f;

		}

		return vec_pos;
	}

	public void SetCameraMemberPos(Vector3 memberPos){
		cameraCtrl.SetCameraMemberPos(memberPos);
	}

	public void InitSceneShadowProjector(){
		cameraCtrl.InitSceneShadowProjector();
	}

	public void SetCameraInitPos(){
		cameraCtrl.SetCameraInitPos();
	}

	public bool StopSceneShadowProjectorFollow(){
		return cameraCtrl.StopSceneShadowProjectorFollow();
	}

	public bool SceneShadowProjectorFollow(){
		return cameraCtrl.SceneShadowProjectorFollow();
	}

	//获取最近的成员离我的距离
    public float GetClosestFightManager(int selfId, int otherId){
		try{
			Vector3 vectorPos = MemberDict[selfId].GetGameObject().transform.position - MemberDict[otherId].GetGameObject().transform.position;
			return vectorPos.magnitude;
		}catch(Exception e){
			Debug.Log("GetClosestFightManager=ERR=:"+e.Message);
		}
		return 9999.0f;
    }

	/// <summary>
	/// Has no guard, so an unknown selfId throws KeyNotFoundException.
	/// </summary>
	public float GetClosestFightMemberByV3(int selfId, float x, float y, float z){
		Vector3 vectorPos = MemberDict[selfId].GetGameObject().transform.position - VectorHelper.ToVector3(x, y, z);
		return vectorPos.magnitude;
    }

	//检查与成员之间是否没有障碍
	public bool CheckNoObstacleMember(int selfId, int otherId){
		bool isFree = true;
		Vector3 targetPos = MemberDict[selfId].GetGameObject().transform.position;
		// Both points are raised 0.5 units. The ray runs from selfId's member toward otherId's
		// member over exactly their distance.
		targetPos += Vector3.up * 0.5f;
		Vector3 selfPos = MemberDict[otherId].GetGameObject().transform.position;
		selfPos += Vector3.up * 0.5f;
		
		float distance = Vector3.Distance(selfPos, targetPos);
		Vector3 dir = Vector3.Normalize( selfPos - targetPos );
		RaycastHit[] hits;
        hits = Physics.RaycastAll( targetPos, dir, distance );
		// Visible only in the Scene view for one second.
		Debug.DrawLine(targetPos, selfPos, Color.red, 1f);
		for( int i=0;i<hits.Length;i++ ){
			// Only colliders tagged "Obstacle" or "Wall" block the line; any other hit, such as
			// the members themselves, is ignored.
			if( hits[i].collider.tag == "Obstacle" || hits[i].collider.tag == "Wall" ){
				isFree = false;
				break;
			}
		}
		return isFree;
	}
	
	//删除单位
    public void DelFightMember(int id){
        if( MemberDict.ContainsKey(id) ){
			MemberDict[id].Dispose();
            MemberDict.Remove(id);
		}
	}

	//删除子弹
	public void DelFightBullet(int id){
        if( BulletDict.ContainsKey(id) ){
			BulletDict[id].Dispose();
            BulletDict.Remove(id);
		}
	}

	public void DelFightObstacle(int id){
        if( ObstacleDict.ContainsKey(id) ){
			ObstacleDict[id].Dispose();
            ObstacleDict.Remove(id);
		}
	}

	public void DelFightEffect(int id){
        if( effectDict.ContainsKey(id) ){
			effectDict[id].Dispose();
            effectDict.Remove(id);
		}
	}

	// 是否游戏开始
	public int IsGameStart(){
		return isGameStart;
	}

	public void SetGameState(int IsStart){
		isGameStart = IsStart;
	}

	/// <summary>
	/// The order of clearing is members, bullets, obstacles, effects, loop effects, scenes, coin
	/// pools and then props.
	/// </summary>
	public void Release(){
		LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===1");
		// Members, bullets, obstacles, effects, loop effects, scenes and pooled coins are disposed or
		// destroyed before their collections are cleared.
		foreach( KeyValuePair<int,FightMember> item in MemberDict ){
			item.Value.Dispose();
		}
		MemberDict.Clear();

		LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===2");
		foreach( KeyValuePair<int,FightBullet> item in BulletDict ){
			item.Value.Dispose();
		}
		BulletDict.Clear();

		LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===3");
		foreach( KeyValuePair<int,FightObstacle> item in ObstacleDict ){
			item.Value.Dispose();
		}
		ObstacleDict.Clear();

		LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===4");
		foreach( KeyValuePair<int,FightEffect> item in effectDict ){
			item.Value.Dispose();
		}
		effectDict.Clear();

		foreach( KeyValuePair<string,FightEffect> item in loopEffectDict ){
			item.Value.Dispose();
		}
		loopEffectDict.Clear();

		LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===5");
		foreach( KeyValuePair<string,GameObject> item in SceneDict ){
			UnityEngine.Object.Destroy(item.Value);
		}
		SceneDict.Clear();


		LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===6");
		foreach( KeyValuePair<string,List<FightCoin>> item in coinPool ){
			// Every pooled coin is disposed, whether it is free or in use.
			for( int i=0; i<coinPool[item.Key].Count; i++ ){
				coinPool[item.Key][i].Dispose();
			}
		}
		coinPool.Clear();


		LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===7");
		// Props are dropped from the list without being disposed here.
		propList.Clear();
	}

	public void ScenePathScan(int index){
	}

	/// <summary>
	/// Only colliders tagged "Monster" or "Player" that carry a TriggerEvent count. A unit with
	/// several colliders inside the sphere adds its id once per collider.
	/// </summary>
	public List<int> OverlapMemberInSphere(float centerX, float centerY, float centerZ, float radius){
		ids.Clear();
		Collider[] colliders = Physics.OverlapSphere(VectorHelper.ToVector3(centerX, centerY, centerZ), radius);
		for (int i = 0; i < colliders.Length; i++)
		{
			if( colliders[i].tag == "Monster" || colliders[i].tag == "Player" ){
				TriggerEvent tri=colliders[i].gameObject.GetComponent<TriggerEvent>();
				if( tri!=null ){
					ids.Add(tri.id);
				}
			}
		}
		return ids;
	}

	public void DoShakePosition(GameObject obj, float shake_x=1f, float shake_y=1f, float shake_z=1f, float duration=1f, int vibrato=10, float random=90f, bool fadeOut=true){
		if( obj==null ){
			return;
		}
		// DOKill runs before localPosition is read, so a shake still running fires its OnKill and
		// restores the rest position first; reading in the other order would capture an offset
		// position as the new rest point.
		obj.transform.DOKill();
		Vector3 oldPos = obj.transform.localPosition;
		// The fifth argument turns off snapping. The OnKill callback puts the object back at its
		// starting local position when the tween is killed, including the automatic kill after it
		// completes.
		obj.transform.DOShakePosition(
			duration, 
			VectorHelper.ToVector3(shake_x, shake_y, shake_z), 
			vibrato, 
			random, 
			false,
			fadeOut
		).OnKill(() => {
			onKillAction(obj, oldPos);
		});
	}

	/// <summary>
	/// Shakes Camera.main itself, and its local position is restored when the shake ends.
	/// </summary>
	public void CameraShake(float shake_x=1f, float shake_y=1f, float shake_z=1f, float duration=1f, int vibrato=10, float random=90f, bool fadeOut=true){
		DoShakePosition( Camera.main.gameObject, shake_x, shake_y, shake_z, duration, vibrato, random, fadeOut );
	}

	private void onKillAction(GameObject obj, Vector3 oldpos){
		obj.transform.localPosition = oldpos;
	}

	public Vector3 DoMoveToPosition(GameObject obj, float x, float y, float z, float duration, float offset_x=0f, float offset_y=0f, float offset_z=0f, float delay=0f){
		if( obj==null ){
			return Vector3.zero;
		}
		// The offset uses the object's own axes at call time. The move is a world-space tween that
		// starts after delay seconds, and the target is returned at once.
		Vector3 offsetPos = offset_x*obj.transform.right + offset_y*obj.transform.up + offset_z*obj.transform.forward;
		Vector3 targetPos = VectorHelper.ToVector3(x, y, z) + offsetPos;
		obj.transform.DOMove( targetPos, duration).SetDelay(delay);
		return targetPos;
	}

	/// <summary>
	/// Written by SetDoMoveToPosition, which only computes and stores the target and starts no
	/// tween.
	/// </summary>
	Vector3 doMovePostion = Vector3.zero;
	public Vector3 SetDoMoveToPosition(GameObject obj, float x, float y, float z, float offset_x=0f, float offset_y=0f, float offset_z=0f){
		if( obj==null ){
			return Vector3.zero;
		}
		Vector3 offsetPos = offset_x*obj.transform.right + offset_y*obj.transform.up + offset_z*obj.transform.forward;
		doMovePostion = VectorHelper.ToVector3(x, y, z) + offsetPos;
		return doMovePostion;
	}

	public void DoRotate(GameObject obj, float x, float y, float z, float duration, int loopCount, int easeType=1, TweenCallback callback=null){
		if( obj==null ){
			return;
		}
		TweenParams tp = new TweenParams();
		// easeType is cast straight to DOTween's Ease enum, and loopCount is passed unchanged to
		// SetLoops.
		tp.SetLoops(loopCount).SetEase((Ease)easeType);
		// FastBeyond360 lets values above 360 keep spinning, so y=720 turns the object twice in
		// local space.
		obj.transform.DOLocalRotate( new Vector3(x,y,z), duration, RotateMode.FastBeyond360 ).SetAs(tp).OnComplete(callback);
		return;
	}

	/// <summary>
	/// Casts from the mouse through Camera.main for at most 200 units against the named layer only.
	/// A miss returns Vector3.zero, which cannot be told apart from a hit at the origin.
	/// </summary>
	public Vector3 MouseToWorldPosition(string layerName="CanWalk"){
		// If your line of sight doesn't hit the collider（射线）, do not run the code inside the if statement
		Vector3 hitPoint = Vector3.zero;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit,200,LayerMask.GetMask(layerName)))
		{
			GameObject gameObjectGet = hit.collider.gameObject;
			hitPoint = hit.point;
			Debug.Log("click object name is " + gameObjectGet.name + " , hit point " + hitPoint.ToString());
		}
		return hitPoint;
	}

	//创建实体
	public GameObject CreateGameObject(string gameModel, float x=0f, float y=0f, float z=0f, float rx=0f, float ry=0f, float rz=0f){
		// Loads the bundle synchronously before looking up the prefab. The instance is placed in
		// world space and is not tracked by this class.
		APP.ABResources.LoadBundle( AssetBundleHelper.StringToAB( StringHelper.GetSplitAB(gameModel) ));
		GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(gameModel), StringHelper.StringToSplit(gameModel) );
		if( prefab == null ){
			Debug.LogError("CreateGameObject.Initialize: game_model:"+ gameModel + " 为空");
			return prefab;
		}
		Vector3 pos = new Vector3(x,y,z);
		Quaternion rotation = Quaternion.Euler(rx,ry,rz);
		GameObject obj = UnityEngine.Object.Instantiate(prefab,pos,rotation);

		return obj;
	}
	
	//设置父物体
	public void SetParent(string parent, GameObject child){
		if( child == null ){
			return;
		}
		// Finds the parent by name. Assigning transform.parent keeps the child's world position.
		Transform parent_tran = GameObject.Find(parent).transform;
		child.transform.parent = parent_tran;
	}

	public void SetParentByObj(GameObject parent, GameObject child){
		if( child == null ){
			return;
		}
		child.transform.parent = parent.transform;
	}

	//销毁一个物体
	public void DestoryGameObject(GameObject go,float delay=0f){
        // delay is in seconds; 0 destroys the object at the end of the current frame.
        UnityEngine.Object.Destroy(go,delay);
	}

	//设置坐标
	public void SetGameObjectPosition(GameObject go, float x=0f,float y=0f, float z=0f){
		if( go == null ){
			return;
		}
		Vector3 pos = new Vector3(x,y,z);
		go.transform.position = pos;
	}
	//设置本地坐标
	public void SetGameObjectLocalPosition(GameObject go, float x=0f,float y=0f, float z=0f){
		if( go == null ){
			return;
		}
		Vector3 pos = new Vector3(x,y,z);
		go.transform.localPosition = pos;
	}
	//设置旋转
	public void SetGameObjectRotation(GameObject go, float x=0f,float y=0f, float z=0f){
		if( go == null ){
			return;
		}
		Vector3 rot = new Vector3(x,y,z);
		// Sets local Euler angles, whereas SetGameObjectPosition sets a world position.
		go.transform.localEulerAngles = rot;
	}

	//计算两个物体之间的距离
	public float GetDistance(float x1, float y1, float z1, float x2, float y2, float z2){
		Vector3 pos1 = VectorHelper.ToVector3(x1,y1,z1);
		Vector3 pos2 = VectorHelper.ToVector3(x2,y2,z2);
		return Vector3.Distance(pos1, pos2);
	}

	public GComponent GetUIPanel(GameObject uiObj){
		// Reads the FairyGUI UIPanel on the object and returns its root GComponent.
		UIPanel uiCompo = uiObj.GetComponent<UIPanel>();
		return uiCompo.ui;
	}

	public void SetUIPosition(GComponent c, float x, float y, float z){
		c.position = new Vector3(x,y,z);
	}

	public void TryLoadVideo(string adId){
		AppMidManager.Instance.Ad_loadVideo(adId);
	}

	public void TryWatchVideo(int positionId, int taskId, int sdkId, string video_id){
		AppMidManager.Instance.Ad_loadAndShowVideo(positionId, taskId, sdkId, video_id);
	}

	public void PlayAnimation(GameObject obj, string clipName, float speedpercent=100f){
		Animator animator = obj.GetComponentInChildren<Animator>();
		if( animator == null ){
			return;
		}
		// Restarts the clip on layer 0 from normalized time 0.
		animator.Play(clipName,0,0);
		// For example, 100 gives speed 1 and 50 gives 0.5. The speed applies to the whole Animator
		// and stays until it is changed.
		float speed = speedpercent/100f;
		animator.speed = speed;
	}

	public GameObject GetCollectNode( GameObject parent, string nodeKey ){
		return GameObjectHelper.Get(parent, nodeKey) as GameObject;
	}

	public void SetSandboxCanTouch(string boxName, bool canTouch){
		hallUICtrl.SetSandboxCanTouch(boxName, canTouch);
	}

	public void SetUIObjToGRoot(){
		if( hallUICtrl ){
			hallUICtrl.SetUIObjToGRoot();
		}
	}

	public void UnloadRes(){
		// UnloadUnusedAssets runs asynchronously, so GC.Collect executes right away rather than
		// after the unload finishes.
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	public void LoadBundle(string bundleName){
		// Names are tracked only for bundles loaded through this method; loads made by LoadScene,
		// CreateGameObject or InitHallUICtrl are not recorded here.
		if( bundlesList.IndexOf(bundleName) == -1 ){
			APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName) ));
			bundlesList.Add(bundleName);
		}
	}

	public void UnloadBundle(string bundleName){
		// Only names loaded through LoadBundle are unloaded, and the name is then dropped so it
		// can be loaded again.
		if( bundlesList.IndexOf(bundleName) != -1 ){
			APP.ABResources.UnloadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName) ));
			bundlesList.Remove(bundleName);
		}
	}

	public void OpenShadow(){
		cameraCtrl.OpenShadow();
	}
	public void CloseShadow(){
		cameraCtrl.CloseShadow();
	}
}
