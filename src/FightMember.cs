/*
 * Wraps one spawned fight character. Initialize loads its model from an asset bundle and places it
 * at a given position and facing. It then wires up the animator, audio, pathfinding, and the body
 * and weapon triggers, and registers Update on the game loop until Dispose removes it. Callers
 * then drive the character through pathfinding destinations, direct chasing, knockback (by a
 * CharacterController slide or tween sequences), animation, effects, attached child models and
 * nodes, and an aim line. Trigger callbacks are filtered by tag, throttled by per-kind time
 * intervals, and forwarded as Lua callbacks carrying this member's id and the other object's id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pathfinding.RVO;
using DG.Tweening;
using UnityEngine.Rendering;

public class FightMember : IDisposable
{
	/// <summary>
	/// Offset added to the chased target's position in moveToTarget. MoveToMember replaces it only
	/// when some offset component is non-zero, so a later all-zero call keeps the previous offset.
	/// </summary>
	Vector3 moveOffset = Vector3.zero;

    /// <summary>
    /// Tween sequence shared by InitSequence, the Add* builders, PlaySequence and HitBack.
    /// Body-trigger contacts with obstacles and walls kill it while it plays.
    /// </summary>
    private Sequence HitBackSequence;
    /// <summary>
    /// While true and a CharacterController exists, Update slides the member each frame along
    /// hitBackDir at hitBackSpeed. SetActive(false) and Dispose clear it.
    /// </summary>
    private bool hitBackFlag = false;
    private Vector3 hitBackDir;
    private float hitBackSpeed;

    private int attackRang;
    private GameObject member;
    private GameObject lightObj;
    private int id;
    private CharacterCtrl ct;
    private int moveSpeed;
    private Animator animator;
    private TriggerEvent triggerEvent;
    private Pathfinding.AIPath ai;
    /// <summary>
    /// Set by GotoPosition and invoked with this member's id when the AIPath reports arrival.
    /// </summary>
    private Action<int> reachedCallBack;
    private Renderer renderer;
    private AudioSource audioSource;
    private AboutVFXGhostTrail ghostTrail;
    private BoxCollider boxCollider;
    private BoxCollider weaponBoxCollider;
    private Rigidbody rigidbody;
    private GameObject colliderObj;
    private bool isNpc;
    /// <summary>
    /// Time.time of the last forwarded weapon, member and obstacle collision. Each is compared
    /// against its matching interval below to throttle Lua callbacks.
    /// </summary>
    private float weaponTriggerLastTime;
    private float lastMemberTriggerTime;
    private float lastObstacleTriggerTime;
    private GameObject moveTowardTarget;
    private RVOController rvoCtrl;
    private LineRenderer lineRenderer;
    private GameObject shadowProjectorObjects;
    private VisbleEvent visbleEvent;
    private float release_dis = 2f;
    /// <summary>
    /// Chase speed for moveToTarget, divided by 100 to give the distance moved per frame.
    /// MoveToMember overwrites it.
    /// </summary>
    private float speed = 20f;
    /// <summary>
    /// Minimum seconds between forwarded weapon, member and obstacle collisions respectively. Each
    /// interval covers all targets of that kind together.
    /// </summary>
    private float weaponTriggerInterval = 0.5f;
    private float memberTriggerInterval = 1f;
    private float obstacleTriggerInterval = 0.1f;

    /// <summary>
    /// Precondition: SetShadowListObject must already have been called, because the new model is
    /// parented under that object at the end. If the prefab can't be found, the method logs and
    /// returns early, leaving member null and Update unregistered.
    /// </summary>
    public void Initialize(int _id, string game_model, float x, float y, float z, float face_x, float face_y, float face_z)
	{
		id = _id;
        // Loads the asset bundle derived from game_model before the prefab is looked up inside it.
        APP.ABResources.LoadBundle (AssetBundleHelper.StringToAB (StringHelper.GetSplitAB (game_model)));
        GameObject monster = GameObjectHelper.GetObjectInABPaths (StringHelper.GetSplitAB (game_model), StringHelper.StringToSplit (game_model));
        if (monster == null)
        {
            Debug.LogError ("FightMember.Initialize: game_model:" + game_model+" 为空");
            return;
        }

        // Kept so the position getters still have a fallback after the model is destroyed.
        lastestPos = VectorHelper.ToVector3 (x, y, z);
        this.member = GameObject.Instantiate(monster, lastestPos, Quaternion.identity);
        // Replaces Unity's (Clone) suffix with the id, e.g. Orc(Clone) becomes Orc(7) for id 7, so
        // instances can be told apart by name.
        this.member.name = this.member.name.Replace("(Clone)", string.Format ("({0})", this.id));
        Quaternion newRotation = Quaternion.Euler(VectorHelper.ToVector3(face_x, face_y, face_z));
        this.member.transform.rotation = newRotation;
        
        // Only models tagged Character get a CharacterCtrl, which TouchBegin, TouchEnd and Dispose
        // use. Other models leave ct null, and those calls skip it.
        if (this.member.tag == "Character")
        {
            ct = new CharacterCtrl(this.member);
            ReferenceCollector rc = this.member.GetComponent<ReferenceCollector>();
            rc.GetObject("Character");
        }

        if (this.member.TryGetComponent<Animator>(out animator))
        {
            // The AnimationCallBack is added to the Animator's own object and initialised with
            // this id.
            aniCallBack = animator.gameObject.AddComponent<AnimationCallBack>();
            aniCallBack.Init(id, animator);
        }

        // From here on, Update runs every game-loop tick until Dispose unsubscribes it.
        GameLoop.onUpdate += Update;

        // Reuses an existing AudioSource or adds one, so PlayAudio and TouchBegin have a source
        // once initialisation gets this far.
        if (this.member.GetComponent<AudioSource>() != null)
        {
            this.audioSource = this.member.GetComponent<AudioSource>();
        }
        else
        {
            this.audioSource = this.member.AddComponent<AudioSource>();
        }

        this.ai = this.member.GetComponent<Pathfinding.AIPath>();
        if (this.ai != null)
        {
            this.ai.reachedCallBack = new Action(ReachedCallBack);
        }

        // The child named Collider carries the body trigger. Its BoxCollider becomes a trigger,
        // and its Rigidbody loses gravity so it can report trigger events without being pulled
        // down.
        this.colliderObj = this.GetMemberChild("Collider");

        if (this.colliderObj)
        {
            if (colliderObj.TryGetComponent<BoxCollider>(out this.boxCollider))
            {
                this.boxCollider.isTrigger = true;
            }

            if (colliderObj.TryGetComponent<Rigidbody>(out this.rigidbody))
            {
                this.rigidbody.useGravity = false;
            }

            // TriggerEvent forwards enter and stay events to OnTriggerEnter and OnTriggerStay. It
            // also carries this id, which other members' handlers read as te.id to identify this
            // member.
            this.triggerEvent = colliderObj.AddComponent<TriggerEvent>();
            this.triggerEvent.id = this.id;
            this.triggerEvent.onEnterAction = OnTriggerEnter;
            this.triggerEvent.onStayAction = OnTriggerStay;
        }
        // This is null on models without a CharacterController, and then the knockback in Update
        // does nothing.
        this.cc = this.member.GetComponent<CharacterController>();
        // A Body child is required here. Its renderer is the one DoFlash and SetGhostTrail work
        // on.
        this.renderer = this.GetMemberChild("Body").GetComponent<Renderer>();
        this.visbleEvent = this.GetMemberChild("Body").AddComponent<VisbleEvent>();
        this.visbleEvent.id = id;

        // Runs after id is set, because each weapon TriggerEvent copies it.
        this.InitWeapon();

        this.member.transform.SetParent(shadowProjectorObjects.transform);
    }

    /// <summary>
    /// Must be called before Initialize, which parents the new model under this object.
    /// </summary>
    public void SetShadowListObject(GameObject obj)
    {
        shadowProjectorObjects = obj;
    }

    /// <summary>
    /// Sets an absolute rotation from Euler angles in degrees, replacing the current one rather
    /// than adding to it.
    /// </summary>
    public void SetFace(float face_x, float face_y, float face_z)
    {
        Quaternion newRotation = Quaternion.Euler(VectorHelper.ToVector3(face_x, face_y, face_z));
        this.member.transform.rotation = newRotation;
    }
    //播放音效
    public void PlayAudio(string audioName, bool isLoop)
    {
        if (audioSource != null)
        {
            audioSource.clip = Resources.Load("Audio/" + audioName) as AudioClip;
            audioSource.loop = isLoop;
            audioSource.Play();
            playTime = 0;
        }
    }
    float playTime = 0;
    /// <summary>
    /// Per tick, in order: audio cleanup, chasing a target set by MoveToMember, then the knockback
    /// slide.
    /// </summary>
    private void Update()
	{
        if (audioSource != null && audioSource.clip != null && !audioSource.loop)
        {
            // Counts the time since PlayAudio, also past the clip's own end, and clears the clip
            // once its length has passed. Looping clips are left alone.
            playTime += Time.deltaTime;
            if (playTime >= audioSource.clip.length)
            {
                playTime = 0;
                audioSource.clip = null;
                audioSource.Stop();
            }
        }

        // moveTowardTarget is set by MoveToMember and cleared by StopMoveToMember. Both it and
        // this model must still exist for the chase step to run.
        if(moveTowardTarget && member)
        {
            moveToTarget();
        }

        if (hitBackFlag && cc != null)
        {
            // SimpleMove takes a speed in units per second and applies gravity itself. The result
            // is a steady ground slide for as long as the flag stays set.
            cc.SimpleMove(hitBackDir * hitBackSpeed);
        }
    }

    public void SetDie()
	{
        
    }

    //爆炸弹飞
    public void SetDieFly(float explodePosX, float explodePosY, float explodePosZ, float minHeight, float maxHeight, float configDis, float flyTime, float flyCount)
    {
        // Throws the member along the horizontal line from the blast so it ends configDis from the
        // blast point. For example, a blast 1 unit away with configDis 5 gives dis 4, and the
        // member moves 4 units further out. If the member already stands beyond configDis, dis is
        // negative and it moves back inward.
        if(member)
        {
            Vector3 explodePos = VectorHelper.ToVector3(explodePosX, explodePosY, explodePosZ);
            Vector3 memberPos = member.transform.position;

            Vector3 dir = (VectorHelper.ToVector3(explodePos.x, 0, explodePos.z) - VectorHelper.ToVector3(memberPos.x, 0, memberPos.z)).normalized;
            float dis = -Vector3.Distance(VectorHelper.ToVector3(explodePos.x, 0, explodePos.z), VectorHelper.ToVector3(memberPos.x, 0, memberPos.z)) + configDis;
            Vector3 endPos = member.transform.position + (dir * -dis);
            Vector3 to = VectorHelper.ToVector3(endPos.x, memberPos.y, endPos.z);

            // Turns pathfinding off so the AIPath stops moving the transform during the flight.
            if (ai)
            {
                ai.enabled = false;
            }

            // Float overload, so each axis spins a random 360 to 360×flyCount degrees. With
            // flyCount 3, that is between one and three full turns.
            float angle_x = UnityEngine.Random.Range(360, 360.0f * flyCount);
            float angle_y = UnityEngine.Random.Range(360, 360.0f * flyCount);
            float angle_z = UnityEngine.Random.Range(360, 360.0f * flyCount);

            float endYPos = UnityEngine.Random.Range(to.y + minHeight, to.y+ maxHeight);
            Sequence seq = DOTween.Sequence();
            // X, Z and the spin all start at 0 and last flyTime. Y rises to a random height
            // between minHeight and maxHeight above the start during the first half.
            seq.Append(member.transform.DOMoveX(to.x, flyTime).SetEase(Ease.OutQuad));
            seq.Insert(0, member.transform.DOMoveZ(to.z, flyTime).SetEase(Ease.OutQuad));
            seq.Insert(0, member.transform.DOMoveY(endYPos, flyTime / 2).SetEase(Ease.OutCirc));
            seq.Insert(0, member.transform.DOLocalRotate(VectorHelper.ToVector3(angle_x, angle_y, angle_z), flyTime, RotateMode.WorldAxisAdd).SetEase(Ease.Linear));

            // A second Y tween inserted at the halfway point brings the member back down to its
            // starting height by the end of flyTime.
            seq.Insert(flyTime/2, member.transform.DOMoveY(to.y, flyTime/2).SetEase(Ease.InQuad));
        }
    }

    /// <summary>
    /// Unsubscribes Update before destroying the model so no later tick touches it. It also stops
    /// the knockback slide and disposes the CharacterCtrl if one was made.
    /// </summary>
    public void Dispose()
	{
        triggerEvent = null;
        GameLoop.onUpdate -= Update;
        SetHitBackFlag(false);
        UnityEngine.Object.Destroy(member);
		member = null;
        if (ct != null)
            ct.Dispose();
    }

    /// <summary>
    /// Stored as well for GotoPosition and TouchBegin, which reapply it.
    /// </summary>
    public void SetSpeed(int speed)
	{
        moveSpeed = speed;
        if(this.ai)
        {
            this.ai.maxSpeed = this.moveSpeed;
        }
    }

    /// <summary>
    /// Unlike SetScale, this has no member check and needs a live model.
    /// </summary>
    public void SetPosition(float x, float y, float z)
    {
        member.transform.position = VectorHelper.ToVector3(x, y, z);
    }

    public void SetScale(float x, float y, float z)
    {
        if(this.member)
        {
            this.member.transform.localScale = VectorHelper.ToVector3(x, y, z);
        }
    }

    // 停止寻路
    public void Stop()
	{
		// Only halts movement and leaves the destination in place. GotoPosition turns canMove back
		// on.
		if(this.ai != null)
		{
            this.ai.canMove = false;
        }
    }
    /// <summary>
    /// False from InitSequence until the knockback sequence ends. onFinishSequence then sets it to
    /// the canMove value that was passed to InitSequence.
    /// </summary>
    bool CanGotoPosition = true;
    // 移动到指定位置
    public void GotoPosition(float x, float y, float z, Action<int> cb = null, bool autoFindPath = true)
	{
        // While movement is blocked, the call is dropped together with its callback.
        if (CanGotoPosition == false)
            return;
        // With autoFindPath false or no AIPath, nothing happens and cb is not stored.
        if (autoFindPath && this.ai != null)
        {
            this.ai.destination = VectorHelper.ToVector3(x, y, z);
            this.ai.maxSpeed = this.moveSpeed;
            this.ai.canMove = true;
            this.ai.canSearch = true;
            this.reachedCallBack = cb;
        }
    }

    /// <summary>
    /// Hooked into AIPath in Initialize. The stored callback is not cleared after it fires, so
    /// later arrivals call it again until GotoPosition replaces it.
    /// </summary>
    public void ReachedCallBack()
    {
        this.reachedCallBack?.Invoke(id);
    }

    bool AiCanMove = true;
    /// <summary>
    /// Starts a fresh, empty knockback sequence and blocks GotoPosition. Call it before AddShake,
    /// AddMove or AddScale, which only append when a sequence exists, then call PlaySequence.
    /// </summary>
    public void InitSequence(bool canMove = true)
    {
        HitBackSequence?.Kill();
        HitBackSequence = DOTween.Sequence();
        AiCanMove = canMove;
        CanGotoPosition = false;
    }

    public void AddShake(float x, float z, float duration, int vir = 20)
    {
        if (HitBackSequence != null)
        {
            // Shakes by x and z on those axes with vir vibrato, 90 randomness, no snapping and a
            // fade-out.
            HitBackSequence.Append(member.transform.DOShakePosition(duration, VectorHelper.ToVector3(x, 0, z), vir, 90, false, true));
            // Paused after each append so nothing runs before PlaySequence.
            HitBackSequence.Pause();
        }
    }

    public void AddMove(float dir_x, float dir_z, float duration, float distance = 1f)
    {
        if (HitBackSequence != null)
        {
            // The direction is normalised, so distance alone sets how far the member moves. For
            // example, (3,4) with distance 2 moves 1.2 on x and 1.6 on z.
            Vector3 vec = VectorHelper.ToVector3(dir_x, 0, dir_z);
            vec.Normalize();
            Vector3 dir = (vec) * (distance);
            // The end point comes from the position at build time, not the position when this step
            // starts.
            HitBackSequence.Append(member.transform.DOMove(member.transform.position + dir, duration));
            HitBackSequence.Pause();
        }
    }

    public void AddScale(float scale, float duration)
    {
        if (HitBackSequence != null)
        {
            // Scales uniformly to the given factor on all three axes.
            HitBackSequence.Append(member.transform.DOScale(Vector3.one * scale, duration));
            HitBackSequence.Pause();
        }
    }

    public void PlaySequence()
    {
        if (HitBackSequence != null)
        {
            HitBackSequence.Play();
            // Runs when the sequence ends, whether it completes or a trigger kills it first.
            HitBackSequence.OnKill(onFinishSequence);
        }
    }

    void onFinishSequence()
    {
        CanGotoPosition = AiCanMove;
    }
    //处理环绕子节点的旋转
    public void UpdateAroundChild(string AroundName = "Around")
    {
        GameObject around = GetMemberChild(AroundName);
        if (around && around.transform.childCount > 0)
        {
            // Spreads the children over a half turn by whole degrees, e.g. 4 children give 0, 45,
            // 90 and 135.
            int angle = 180 / around.transform.childCount;
            for (int i = 0; i < around.transform.childCount; i++)
            {
                around.transform.GetChild(i).localEulerAngles = new Vector3(0, i * angle, 0);
            }
        }
    }
    /// <summary>
    /// The input's y becomes negative z, e.g. (0.5, 1) becomes (0.5, 0, -1). The current moveSpeed
    /// is copied over at the same time.
    /// </summary>
    public void TouchBegin(float x, float y)
	{
		if(this.ct != null)
		{
            this.ct.moveSpeed = this.moveSpeed;
            this.ct.isDown = true;
            this.ct.disNormal = VectorHelper.ToVector3(x, 0, -y);
        }
  
        // The walking loop starts only when no clip is set, so a clip started by PlayAudio is not
        // replaced.
        if (audioSource != null && audioSource.clip == null)
        {
            audioSource.clip = Resources.Load("Audio/hero_walk") as AudioClip;
            audioSource.loop = true;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Returns Vector3.zero when the child isn't found.
    /// </summary>
    public Vector3 GetChildPosition(string childName)
    {
        GameObject child = GetMemberChild(childName);
        if(child)
        {
            return child.transform.position;
        }
        else
        {
            return Vector3.zero;
        }
    }

    /// <summary>
    /// The end values are an offset added to the current position, not a world target. The member
    /// makes one jump of height jumpPower over duration.
    /// </summary>
    public void DoJump(float endx, float endy, float endz, float duration = 1f, float jumpPower = 1f)
    {
        if(member)
        {
            Vector3 TargetPos = member.transform.position + new Vector3(endx, endy, endz);
            member.transform.DOJump(TargetPos, jumpPower, 1, duration).SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// Stops any clip, whether the walking loop or one started by PlayAudio.
    /// </summary>
    public void TouchEnd()
	{
		if(this.ct != null)
		{
            this.ct.TouchEnded();
        }
        if (audioSource != null)
        {
            audioSource.clip = null;
            audioSource.loop = false;
            audioSource.Stop();
        }
    }

    /// <summary>
    /// Refreshes lastestPos while the model exists, so the last position is still returned after
    /// Dispose or a failed load.
    /// </summary>
    public Vector3 GetPosition()
	{
        if (member)
        {
            lastestPos = member.transform.position;
            return member.transform.position;
        }
        return lastestPos;
    }

    /// <summary>
    /// Adds the Collider child's BoxCollider center, a local offset, to the root position without
    /// rotating or scaling it. For example, root (10,0,5) with center (0,1,0.5) gives (10,1,5.5).
    /// Needs the Collider child with a BoxCollider.
    /// </summary>
    public Vector3 GetBodyPosition()
    {
        if (member)
        {
            Vector3 ret = member.transform.position;
            ret.x += GetMemberChild("Collider").GetComponent<BoxCollider>().center.x;
            ret.y += GetMemberChild("Collider").GetComponent<BoxCollider>().center.y;
            ret.z += GetMemberChild("Collider").GetComponent<BoxCollider>().center.z;
            lastestPos = ret;
            return ret;
        }
        return lastestPos;
    }

    /// <summary>
    /// Uses the world position of the Center child, which must exist while the model does.
    /// </summary>
    public Vector3 GetCenterPosition()
    {
        if (member)
        {
            Vector3 ret = member.transform.position;
            GameObject centerNode = GetMemberChild("Center");
            ret.x = centerNode.transform.position.x;
            ret.y = centerNode.transform.position.y;
            ret.z = centerNode.transform.position.z;
            return ret;
        }
        // Without a member the last known position is returned, as GetPosition does.
        return lastestPos;
    }

    /// <summary>
    /// Root position raised by the collider's unscaled local height, e.g. size.y 2 at ground 0
    /// gives y 2. Unlike the other getters, it returns zero when there is no model.
    /// </summary>
    public Vector3 GetHeightPosition()
    {
        if (member)
        {
            Vector3 ret = member.transform.position;
            ret.y += GetMemberChild("Collider").GetComponent<BoxCollider>().size.y;
            lastestPos = ret;
            return ret;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// NPCs turn the root, while others turn the Character child (see LookAtTarget). The angles
    /// therefore come from whichever object actually turns.
    /// </summary>
    public Vector3 GetRotation()
    {
        if(member)
        {
            if(isNpc)
            {
                return member.transform.eulerAngles;
            }
            else
            {
                return GetMemberChild("Character").transform.eulerAngles;
            }

        }
        return Vector3.zero;
    }

    /// <summary>
    /// Same NPC split as GetRotation. GetRight below always uses the root instead.
    /// </summary>
    public Vector3 GetForward()
    {
		if (member)
		{
			if (isNpc)
			{
				return member.transform.forward;
			}
			else
			{
				return GetMemberChild("Character").transform.forward;
			} 
            
        }
        return Vector3.zero;
    }

    public Vector3 GetRight()
    {
        if (member)
        {
            return member.transform.right;
        }
        return Vector3.zero;
    }

    // 获取角色去到攻击目标时候旋转角度
    public Vector3 GetPosToMemberEuler(Vector3 pos)
    {
        // Euler angles that would point the Bullet child toward pos, or zero if there is no Bullet
        // child.
        GameObject bullet = GameObjectHelper.Get(member, "Bullet") as GameObject;
        if(bullet)
        {
            return Quaternion.LookRotation((pos - bullet.transform.position).normalized).eulerAngles;
        }
        return Vector3.zero;
    }

	/// <summary>
	/// Restarts the state from time 0 on layer 0. speedpercent is a percentage, e.g. 150 plays at
	/// 1.5×, and this speed applies to the whole Animator until it is changed again.
	/// </summary>
	public void PlayAnimation(string clipName, float speedpercent = 100f)
	{
        if (animator == null)
        {
            return;
        }

        animator.Play(clipName, 0, 0);

        float speed = speedpercent / 100;

        animator.speed = speed;
    }

    public void FireBullet(string nodeName, int bulletId, string effect, float speed)
    {
    }

	public void SetAttackRange(int range)
	{
		this.attackRang = range;
	}

	public int GetAttackRange()
	{
		return this.attackRang;
	}


    /// <summary>
    /// Adds an AIPath if one is missing. The speed given here bypasses moveSpeed, and canMove is
    /// not touched.
    /// </summary>
    public void SetAI(Vector3 target, float Speed = 2)
    {
        if (ai == null)
        {
            this.ai = this.member.AddComponent<Pathfinding.AIPath>();
        }
        ai.destination = target;
        ai.maxSpeed = Speed;
    }

	public int GetMemberId()
	{
		return this.id;
	}

	public GameObject GetGameObject()
	{
		return this.member;
	}

	/// <summary>
	/// Turns to face the target on the horizontal plane over 0.1 s and returns the target's
	/// position. The isNpc argument, not the field, picks which object turns.
	/// </summary>
	public Vector3 LookAtTarget(GameObject target, bool isNpc)
	{
        Vector3 tarPos = new Vector3(target.transform.position.x, this.GetPosition().y, target.transform.position.z);
        Vector3 standPos = new Vector3(0, -1, 0);
        Vector3 toVec = tarPos - member.transform.position;
        float angle = Vector3.Angle((toVec).normalized, Vector3.forward);
        // The sign picks the turn side. A target due east gives angle 90 with a cross of (0,-1,0),
        // so +90. Due west gives -90, which maps to 270. Straight ahead gives 0, which becomes
        // 360, the same heading.
        float dot = Mathf.Sign(Vector3.Dot(standPos, Vector3.Cross((toVec).normalized, Vector3.forward)));
        float facingAngle = angle * dot;
        float yAngle = facingAngle <= 0 ? 360 + facingAngle : facingAngle;
        if (isNpc)
        {
            this.member.transform.DORotate(new Vector3(0, yAngle, 0), 0.1f, RotateMode.Fast).SetEase(Ease.Linear);
        }
        else
        {
            this.GetMemberChild("Character").transform.DORotate(new Vector3(0, yAngle, 0), 0.1f, RotateMode.Fast).SetEase(Ease.Linear);
        }
        return target.transform.position;
    }

	/// <summary>
	/// Child lookup used throughout this class. It logs an error and returns null once the model is
	/// gone.
	/// </summary>
	public GameObject GetMemberChild(string childName)
	{
		if(this.member == null)
		{
			Debug.LogError("FightMember.GetMemberChild member 为空");
			return null;
		}
		return GameObjectHelper.Get(this.member, childName) as GameObject;
	}

    Vector3 lastestPos = Vector3.zero;
	#region 方法

	/// <summary>
	/// Obstacle contact kills a playing knockback and reports the obstacle at most once per
	/// obstacleTriggerInterval. Player or Monster contact reports at most once per
	/// memberTriggerInterval across all members. Wall and penetration tags only stop the knockback,
	/// and other tags are ignored.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
        if (this.IsLockTriggerFlag) return;

        string tag = other.tag;
        switch (tag)
        {
            case "Obstacle":
                // If the sequence came from PlaySequence, killing it fires onFinishSequence, which
                // lifts the GotoPosition block.
                if (HitBackSequence != null && HitBackSequence.IsPlaying())
                    HitBackSequence.Kill();
                TriggerEvent te;
                if (other.gameObject.TryGetComponent<TriggerEvent>(out te))
                {
                    if (Time.time - lastObstacleTriggerTime >= obstacleTriggerInterval)
                    {
                        int targetObstacleId = te.id;

                        APP.EventManager.CallLuaFunc("callback_member_obstacle_collision", this.id, targetObstacleId);
                        lastObstacleTriggerTime = Time.time;
                    }
                }
                break;
            case "Player":
            case "Monster":
                TriggerEvent te_player;
                if (other.gameObject.TryGetComponent<TriggerEvent>(out te_player))
                {
                    if (Time.time - lastMemberTriggerTime >= memberTriggerInterval)
                    {
                        int targetMemeberId = te_player.id;
                        APP.EventManager.CallLuaFunc("callback_member_member_collision", this.id, targetMemeberId);
                        lastMemberTriggerTime = Time.time;
                    }
                }
                break;
            case "Nonpenetrating":
            case "Wall":
            case "Penetrating":
                if (HitBackSequence != null && HitBackSequence.IsPlaying())
                    HitBackSequence.Kill();
                break;
        }
    }

	/// <summary>
	/// Follows the same rules and timers as OnTriggerEnter, so enter and stay together still yield
	/// at most one report per interval. Staying against an Obstacle does not kill the knockback.
	/// </summary>
	public void OnTriggerStay(Collider other)
	{
        if (this.IsLockTriggerFlag) return;

        string tag = other.tag;
        switch (tag)
        {
            case "Obstacle":
                TriggerEvent te;
                if (other.gameObject.TryGetComponent<TriggerEvent>(out te))
                {
                    if (Time.time - lastObstacleTriggerTime >= obstacleTriggerInterval)
                    {
                        int targetObstacleId = te.id;

                        APP.EventManager.CallLuaFunc("callback_member_obstacle_collision", this.id, targetObstacleId);
                        lastObstacleTriggerTime = Time.time;
                    }
                }
                break;
            case "Player":
            case "Monster":
                TriggerEvent te_player;
                if (other.gameObject.TryGetComponent<TriggerEvent>(out te_player))
                {
                    if (Time.time - lastMemberTriggerTime >= memberTriggerInterval)
                    {
                        int targetMemeberId = te_player.id;
                        APP.EventManager.CallLuaFunc("callback_member_member_collision", this.id, targetMemeberId);
                        lastMemberTriggerTime = Time.time;
                    }
                }
                break;
            case "Nonpenetrating":
            case "Wall":
            case "Penetrating":
                if (HitBackSequence != null && HitBackSequence.IsPlaying())
                    HitBackSequence.Kill();
                break;
        }
    }


    /// <summary>
    /// Casts a ray from this member's root toward the other member's root and reports whether the
    /// first collider hit has tagName. There must be a member registered for memberId.
    /// </summary>
    public bool RaycastMatchdTag(int memberId, string tagName="Player"){
        bool flag = false;
        FightMember otherMember = Singleton<FightManager>.GetInstance().GetFightMember(memberId);
        RaycastHit hit;
        if (Physics.Raycast(new Ray(this.GetPosition(), otherMember.GetPosition()-this.GetPosition()), out hit))
        {
            if (hit.collider.tag == tagName){
                flag = true;
            }
        }
        return flag;
    }

    private bool IsLockTriggerFlag = false;
    /// <summary>
    /// Only 1 locks the body triggers; any other value unlocks them. They start unlocked.
    /// </summary>
    public void SetLockTrigger(int islock)
    {
        bool flag = false;
        if (islock == 1)
        {
            flag = true;
        }
        IsLockTriggerFlag = flag;
    }
    #endregion

    /// <summary>
    /// Animates _Fresnel from 0 to 1 and back on each loop: 1 becomes 2 yoyo steps, and 3 becomes
    /// 6. A negative loop such as -1 is left as it is, which DOTween treats as infinite. Killing
    /// earlier material tweens first stops an earlier flash from mixing in.
    /// </summary>
    public void DoFlash(float duration = 0.2f, int loop = 1)
    {
        if (this.renderer != null)
        {
            if (loop >= 0)
            {
                loop *= 2;
            }

            renderer.material.DOKill();
            renderer.material.SetFloat("_Fresnel", 0f);
            this.renderer.material.DOFloat(1f, "_Fresnel", duration).SetLoops(loop, LoopType.Yoyo);
        }
    }



    /// <summary>
    /// Tweens the named child, or the root when no such child exists (GetMemberChild logs an error
    /// then). Position and scale take absolute targets, rotation is added to the current Euler
    /// angles, and unknown types do nothing.
    /// </summary>
    public void Tween(string name, string type, float x, float y, float z, float duration)
    {
        GameObject target = GetMemberChild(name);
        if (!target)
            target = member;
        switch (type)
        {
            case "position":
                target.transform.DOMove(VectorHelper.ToVector3(x, y, z), duration);
                break;
            case "rotation":
                 x = target.transform.eulerAngles.x + x;
                 y = target.transform.eulerAngles.y + y;
                 z = target.transform.eulerAngles.z + z;
                target.transform.DORotate(VectorHelper.ToVector3(x, y, z), duration);
                break;
            case "scale":
                target.transform.DOScale(VectorHelper.ToVector3(x, y, z), duration);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The ghost-trail component is looked up lazily on the Body renderer's object and cached after
    /// the first success.
    /// </summary>
    public void SetGhostTrail(bool open)
    {
        if (this.renderer != null)
        {
            if (this.ghostTrail == null)
            {
                this.ghostTrail = this.renderer.transform.GetComponent<AboutVFXGhostTrail>();
            }
            if(this.ghostTrail)
            {
                this.ghostTrail.openGhostTrail = open;
            }
        }
    }
    /// <summary>
    /// modelDict holds models instantiated by CreateModel, keyed by the game_model string. nodeDict
    /// holds empty nodes from CreateNode, keyed by name. childDict holds non-root children attached
    /// through AddChild, keyed by object name.
    /// </summary>
    Dictionary<string, GameObject> modelDict = new Dictionary<string, GameObject>();
    Dictionary<string, GameObject> nodeDict = new Dictionary<string, GameObject>();
    Dictionary<string, GameObject> childDict = new Dictionary<string, GameObject>();
    /// <summary>
    /// With key root, the child is parented straight under the model. Otherwise a CreateNode node
    /// of that name takes precedence over a model child, and if neither exists the child is
    /// unparented. A new child with an existing name replaces the old entry, and toZeroPos resets
    /// local position, rotation and scale.
    /// </summary>
    public void AddChild(GameObject child, string key, bool toZeroPos)
    {
        if (child == null)
        {
            return;
        }

        if (key == "root")
        {
            child.transform.SetParent(member.transform);
        }
        else
        {
            Transform parent = null;
            if (nodeDict.ContainsKey(key))
            {
                parent = nodeDict[key].transform;
            }
            if (parent == null && GetMemberChild(key) != null)
            {
                parent = GetMemberChild(key).transform;
            }
            child.transform.SetParent(parent);

            if (childDict.ContainsKey(child.name))
            {
                childDict[child.name] = null;
                childDict.Remove(child.name);
            }
            childDict.Add(child.name, child);
        }

        if (toZeroPos)
        {
            child.transform.localPosition = Vector3.zero;
            child.transform.localEulerAngles = Vector3.zero;
            child.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Looks up by name, so it detaches whichever object was last registered under child's name.
    /// Nothing is destroyed.
    /// </summary>
    public void RemoveChild(GameObject child)
    {
        GameObject c = null;
        if (childDict.TryGetValue(child.name, out c))
        {
            c.transform.parent = null;
            childDict.Remove(child.name);
        }
    }

    /// <summary>
    /// Instantiates each game_model once and caches it. Later calls reactivate the cached instance
    /// and reattach it under node.
    /// </summary>
    public void CreateModel(string game_model, string node)
    {
        if (!modelDict.ContainsKey(game_model))
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
            GameObject monster = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
            if (monster == null)
            {
                Debug.LogError("FightMember.CreateModel: game_model:" + game_model + " 为空");
                return;
            }

            GameObject tempModel = GameObject.Instantiate(monster, Vector3.zero, Quaternion.identity);

            modelDict.Add(game_model, tempModel);
        }
        modelDict[game_model].SetActive(true);
        AddChild(modelDict[game_model], node, true);
    }

    /// <summary>
    /// release destroys the cached instance and drops its entry, so the next CreateModel loads it
    /// anew. Unknown names only log.
    /// </summary>
    public void SetModelActive(string game_model, bool active, bool release = false)
    {
        if (modelDict.ContainsKey(game_model))
        {
            modelDict[game_model].SetActive(active);

            if (release == true)
            {
                UnityEngine.Object.Destroy(modelDict[game_model]);
                modelDict.Remove(game_model);
            }
        }
        else
        {
            Debug.Log("Erro:字典不存在" + game_model);
        }
    }

    /// <summary>
    /// Deactivating also stops the knockback slide.
    /// </summary>
    public void SetActive(bool active = true)
    {
        if(active == false)
        {
            SetHitBackFlag(false);
        }
        if(member)
        {
            this.member.SetActive(active);
        }
    }

    /// <summary>
    /// Reports true when there is no model.
    /// </summary>
    public bool IsActive()
    {
        if (member)
            return member.activeSelf;
        return true;
    }
    /// <summary>
    /// Each name is created only once. Because AddChild resolves the parent, parent_node can be
    /// root, another CreateNode node or a model child.
    /// </summary>
    public void CreateNode(string game_node, string parent_node)
    {
        if (!nodeDict.ContainsKey(game_node))
        {
            GameObject node = new GameObject(game_node);
            node.name = game_node;
            nodeDict.Add(game_node, node);

            AddChild(node, parent_node, true);
        }

        nodeDict[game_node].SetActive(true);
    }

    /// <summary>
    /// Finds the node among the model's children rather than in nodeDict.
    /// </summary>
    public void SetNodeActive(string game_node, bool active, bool release = false)
    {
        GameObject node = GetMemberChild(game_node);
        if (node != null)
        {
            node.SetActive(active);
        }
        else
        {
            Debug.Log("Erro:字典不存在" + game_node);
        }
    }
    /// <summary>
    /// Retags the body collider, which decides how other members' triggers classify this one:
    /// Monster for NPCs, Player otherwise. NPCs also get an RVOController. This needs Initialize to
    /// have found the Collider child.
    /// </summary>
    public void SetNpcFlag(bool isnpc)
    {
        this.isNpc = isnpc;
        if (isNpc == true)
        {
            colliderObj.tag = "Monster";
            if (!member.TryGetComponent<RVOController>(out this.rvoCtrl))
            {
                this.rvoCtrl = member.AddComponent<RVOController>();
            }
        }
        else
        {
            colliderObj.tag = "Player";
        }
    }

    /// <summary>
    /// Passed to the body TriggerEvent, which paces its stay callbacks.
    /// </summary>
    public void SetTriggerStayInterval(float interval)
    {
         if(this.triggerEvent)
        {
            this.triggerEvent.TriggerStayInterval = interval;
        }   
    }

    /// <summary>
    /// For example, a model facing +z with offsets (1,2) gives position + (1,0,2). Returns zero
    /// when there is no model.
    /// </summary>
    public Vector3 GetRelativePosition(float horizontal_offect, float vertical_offect)
    {
        Vector3 pos = Vector3.zero;

        if (member)
        {
            // Horizontal offsets run along the model's right and vertical offsets along its
            // forward.
            Vector3 right = member.transform.right;
            Vector3 forward = member.transform.forward;

            pos = member.transform.position + (right * horizontal_offect) + (forward * vertical_offect);
        }

        return pos;
    }

    /// <summary>
    /// Each call instantiates a new light under the Light node. lightObj keeps only the latest one.
    /// </summary>
    public GameObject CreatLight(string model)
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(model)));
        GameObject lightModel = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(model), StringHelper.StringToSplit(model));
        if (lightModel == null)
        {
            Debug.LogError("FightMember.Initialize: game_model:" + model + " 为空");
            return null;
        }

        this.lightObj = GameObject.Instantiate(lightModel, Vector3.zero, Quaternion.identity);
        AddChild(this.lightObj, "Light", true);
        return this.lightObj;
    }

    /// <summary>
    /// Starts chasing another member on every Update until StopMoveToMember is called. Unknown ids
    /// are ignored and leave any current chase running.
    /// </summary>
    public void MoveToMember(int memberId, float speed = 20f, float offset_x = 0f, float offset_y = 0f, float offset_z = 0f)
    {
        FightMember moveTowardMember = Singleton<FightManager>.GetInstance().GetFightMember(memberId);
        if (moveTowardMember == null)
        {
            return;
        }

        this.speed = speed;
        this.moveTowardTarget = moveTowardMember.GetGameObject();
        if (offset_x != 0 || offset_y != 0 || offset_z != 0)
        {
            moveOffset = new Vector3(offset_x, offset_y, offset_z);
        }
    }

    /// <summary>
    /// Moves speed/100 units per frame whatever the frame time, e.g. the default 20 gives 0.2
    /// units. MoveTowards stops exactly on the target plus the offset.
    /// </summary>
    void moveToTarget()
    {
        this.member.transform.position = Vector3.MoveTowards(this.member.transform.position, moveTowardTarget.transform.position + moveOffset, speed / 100);
    }

    public void StopMoveToMember()
    {
        this.moveTowardTarget = null;
    }

    /// <summary>
    /// One SimpleMove step toward the point at speed units per second, so call it each frame for
    /// continuous movement. Does nothing without a CharacterController.
    /// </summary>
    public void MoveLookAtPosition(float x, float y, float z, float speed)
    {
        if (this.cc != null)
        {
            this.lookPos = new Vector3(x, y, z);
            this.lookDir = (this.lookPos - this.GetPosition()).normalized;
            this.cc.SimpleMove(lookDir * speed);
        }
    }

    //Weapon

    private GameObject weapon = null;
    List<TriggerEvent> weaponTriggerEventList = new List<TriggerEvent>();
    AnimationCallBack aniCallBack;
    /// <summary>
    /// Scans the children Weapon and Weapon1 through Weapon9. Each one found goes on the Body
    /// layer, is tagged MonsterWeapon, gets a trigger BoxCollider and a TriggerEvent routed to the
    /// weapon handlers. Afterwards, weapon holds the Weapon9 lookup result, while weaponBoxCollider
    /// keeps the last collider found.
    /// </summary>
    void InitWeapon()
    {
        weaponTriggerEventList.Clear();
        for (int i = 0; i <= 9; i++)
        {
            // i = 0 gives the bare name Weapon.
            string num = i > 0 ? i.ToString() : string.Empty;
            this.weapon = this.GetMemberChild("Weapon" + num);
            if (this.weapon)
            {
                this.weapon.layer = LayerMask.NameToLayer("Body");
                this.weapon.tag = "MonsterWeapon";
                if (!this.weapon.TryGetComponent<BoxCollider>(out this.weaponBoxCollider))
                {
                    this.weaponBoxCollider = this.weapon.AddComponent<BoxCollider>();
                }
                this.weaponBoxCollider.isTrigger = true;
                TriggerEvent weaponTriggerEvent = this.weapon.AddComponent<TriggerEvent>();
                weaponTriggerEvent.id = this.id;
                weaponTriggerEvent.onEnterAction = OnWeaponTriggerEnter;
                weaponTriggerEvent.onStayAction = OnWeaponTriggerStay;
                this.weaponTriggerEventList.Add(weaponTriggerEvent);
            }
        }
    }

    /// <summary>
    /// Reports a weapon hit on entry without checking the interval, then restarts the shared timer.
    /// Hits on the member's own body are skipped by comparing ids.
    /// </summary>
    private void OnWeaponTriggerEnter(Collider other)
    {
        if (this.IsLockWeaponTriggerFlag) return;

        string tag = other.tag;
        switch (tag)
        {
            case "Player":
            case "Monster":
                int targetMemeberId = 0;
                TriggerEvent te;
                if (other.gameObject.TryGetComponent<TriggerEvent>(out te))
                {
                    targetMemeberId = te.id;
                    if (id != targetMemeberId)
                    {
                        APP.EventManager.CallLuaFunc("callback_weapon_member_collision", this.id, targetMemeberId);
                        weaponTriggerLastTime = Time.time;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Stay contacts are throttled to one report per weaponTriggerInterval across all targets,
    /// counted from the last enter or stay report.
    /// </summary>
    public void OnWeaponTriggerStay(Collider other)
    {
        if (this.IsLockWeaponTriggerFlag) return;
        string tag = other.tag;
        switch (tag)
        {
            case "Player":
            case "Monster":
                int targetMemeberId = 0;
                TriggerEvent te;
                if (other.gameObject.TryGetComponent<TriggerEvent>(out te))
                {
                    targetMemeberId = te.id;
                    if (id != targetMemeberId)
                    {
                        if (Time.time - weaponTriggerLastTime < weaponTriggerInterval)
                            return;
                        APP.EventManager.CallLuaFunc("callback_weapon_member_collision", this.id, targetMemeberId);
                        weaponTriggerLastTime = Time.time;
                    }
                }
                break;
        }
    }

    public void SetWeaponTriggerStayInterval(float interval)
    {
        foreach (TriggerEvent weaponTriggerEvent in weaponTriggerEventList)
        {
            weaponTriggerEvent.TriggerStayInterval = interval;
        }
    }

    //禁用武器碰撞
    private bool IsLockWeaponTriggerFlag = true;
    /// <summary>
    /// Weapon triggers start locked. Passing 1 locks them and deactivates the weapon objects; any
    /// other value unlocks and reactivates them. Weapon hits therefore need SetLockWeaponTrigger(0)
    /// first.
    /// </summary>
    public void SetLockWeaponTrigger(int islock)
    {
        bool flag = false;
        if (islock == 1)
        {
            flag = true;
        }
        this.IsLockWeaponTriggerFlag = flag;
        for (int i = 0; i < this.weaponTriggerEventList.Count; i++)
        {
            this.weaponTriggerEventList[i].gameObject.SetActive(!flag);
        }
    }
    /// <summary>
    /// Returns four zero vectors when there is no Collider child. Otherwise that child must have a
    /// BoxCollider.
    /// </summary>
    public Vector3[] GetColliderRect()
    {
        Transform collider = this.colliderObj ? this.colliderObj.transform : null;
        Vector3[] posArr = new Vector3[4];
        if (!collider)
        {
            return posArr;
        }
        BoxCollider boxCollider = collider.GetComponent<BoxCollider>();
        Vector3 centerPos = collider.TransformPoint(boxCollider.center);
        Vector3 size = Vector3.Scale(boxCollider.size, collider.lossyScale);
        // Bottom corners of the collider box: front-right, front-left, back-right, back-left. They
        // are built from the rotated axes, the world center and the scaled size.
        Vector3 R = centerPos + collider.forward * (size.z / 2) + collider.right * (size.x / 2) - collider.up * (size.y / 2);
        Vector3 R2 = centerPos + collider.forward * (size.z / 2) - collider.right * (size.x / 2) - collider.up * (size.y / 2);
        Vector3 L = centerPos - collider.forward * (size.z / 2) + collider.right * (size.x / 2) - collider.up * (size.y / 2);
        Vector3 L2 = centerPos - collider.forward * (size.z / 2) - collider.right * (size.x / 2) - collider.up * (size.y / 2);
        posArr[0] = R;
        posArr[1] = R2;
        posArr[2] = L;
        posArr[3] = L2;
        return posArr;
    }
    /// <summary>
    /// Pushes the member distance units away from the bullet over 0.2 s. The bullet's y is replaced
    /// with the member's, so the push stays level. For example, a member at (0,0,0) hit from
    /// (0,y,-2) moves to (0,0,1). Bullet x and z of 0 fall back to a straight backward push only
    /// when the member stands at height 0.
    /// </summary>
    public void HitBack(float bulletpos_x, float bulletpos_y, float bulletpos_z, float distance = 1f)
    {
        // Ignored while a knockback plays. Otherwise any unplayed sequence from InitSequence is
        // killed and replaced.
        if (HitBackSequence != null && HitBackSequence.IsPlaying())
            return;
        HitBackSequence?.Kill();
        HitBackSequence = DOTween.Sequence();
        Vector3 bulletExplodePosition = VectorHelper.ToVector3(bulletpos_x, member.transform.position.y, bulletpos_z);       
        Vector3 direction = (member.transform.forward) * (-1);
        if (bulletExplodePosition != Vector3.zero)
        {
            direction = (member.transform.position - bulletExplodePosition);
            direction.Normalize();
        }
        Vector3 dir = direction * distance;
        HitBackSequence.Append(member.transform.DOMove(member.transform.position + dir, 0.2f));
    }

	#region 瞄准线

    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Set by SetAimPosition and used when type is target. It is zero if never set.
    /// </summary>
    Vector3 aimPosition;
	/// <summary>
	/// The line is built once and reused. Its LineRenderer takes three points: start, midpoint and
	/// end.
	/// </summary>
	public void CreateAimLine(string aim_model = "Public_VFX/aimline", string startNode = "Bullet", float distance = 100f, float width = 0.1f,string type="line")
	{
        GameObject obj = null;
        if (lineRenderer == null)
        {
			APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(aim_model)));
            GameObject aimPrefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(aim_model), StringHelper.StringToSplit(aim_model));
            if(aimPrefab != null)
            {
                obj = UnityEngine.Object.Instantiate(aimPrefab);
                lineRenderer = obj.GetComponent<LineRenderer>();
            }
        }
        if (lineRenderer == null)
        {
            return;
        }
        // 线的中心位置，默认获取fightmember的位置
        Vector3 center = GetPosition();
        if (GetMemberChild(startNode) != null)
        {
             // 如果给节点参数，就用节点位置
             center = GetMemberChild(startNode).transform.position;
        }
        // obj is null on every call after the first, so AddChild returns early and only the first
        // call parents the line.
        AddChild(obj, startNode, true);
        // Any type other than target takes the raycast branch.
        if (type == "line" || type != "target")
        {
            // Without the start node the ray goes along the member's own forward.
            GameObject startObj = GetMemberChild(startNode);
            this.ray = new Ray(center, (startObj != null ? startObj.transform : member.transform).forward);
            // With no hit, or a first hit tagged Penetrating, the line is left as it was: neither
            // updated nor enabled.
            if (Physics.Raycast(this.ray, out hit))
            {
                if(hit.transform.tag == "Penetrating")
                {
                    return;
                }
                Vector3 endPos = hit.point;
                lineRenderer.SetPosition(0, center);
                lineRenderer.SetPosition(1, (center + endPos) / 2);
                lineRenderer.SetPosition(2, endPos);
                lineRenderer.startWidth = width;
                lineRenderer.endWidth = width;
                lineRenderer.enabled = true;
            }
        }
        else
        {
            lineRenderer.SetPosition(0, center);
            lineRenderer.SetPosition(1, (center + aimPosition) / 2);
            lineRenderer.SetPosition(2, aimPosition);
            lineRenderer.startWidth = width;
            lineRenderer.endWidth = width;
            lineRenderer.enabled = true;
        }
    }
    /// <summary>
    /// Hides the line without destroying it, so the next CreateAimLine reuses it.
    /// </summary>
    public void ClearAimLine()
    {
        if(this.lineRenderer)
        {
            this.lineRenderer.enabled = false;
        }
    }
    public void SetAimPosition(float x, float y, float z)
    {
        aimPosition = VectorHelper.ToVector3(x, y, z);
    }
    #endregion



    /// <summary>
    /// Fetched in Initialize. MoveLookAtPosition also does nothing while it is null.
    /// </summary>
    private CharacterController cc;
    private Vector3 lookPos;
    private Vector3 lookDir;

    /// <summary>
    /// Only affects a SkinnedMeshRenderer on the Body child.
    /// </summary>
    public void SetShadowActive(bool isOn)
    {
        GameObject child = GetMemberChild("Body");
        if (child)
        {
            SkinnedMeshRenderer skin = child.GetComponent<SkinnedMeshRenderer>();
            if(skin)
            {
                if (isOn)
                    skin.shadowCastingMode = ShadowCastingMode.On;
                else
                    skin.shadowCastingMode = ShadowCastingMode.Off;
            }
        }
    }

    /// <summary>
    /// Unlike moveToTarget, speed here is in units per second, scaled by the frame time.
    /// </summary>
    public void TranslateToTarget(GameObject target, float speed)
    {
        if (member && target)
        {
            member.transform.position = Vector3.MoveTowards(member.transform.position, target.transform.position, speed * Time.deltaTime);
        }
    }

    public void SetHitBackFlag(bool flag)
    {

        hitBackFlag = flag;
    }

    /// <summary>
    /// Only the horizontal direction counts, normalised to length 1, and a zero input gives zero.
    /// Pair it with SetHitBackFlag(true) to start the slide.
    /// </summary>
    public void SetHitBackData(float dir_x, float dir_z, float speed)
    {
        hitBackDir = VectorHelper.ToVector3(dir_x, 0f, dir_z);
        hitBackDir.Normalize();
        hitBackSpeed = speed;
    }

    /// <summary>
    /// Adds the given angles to the current rotation and tweens there over time.
    /// </summary>
    public void DoRotate(float x, float y, float z, float time)
    {
        Vector3 eulerAngles = member.transform.eulerAngles + VectorHelper.ToVector3(x, y, z);
        member.transform.DORotate(eulerAngles, time);
    }
}
