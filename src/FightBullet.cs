/*
 * Drives one spawned projectile. Initialize loads a prefab from an asset bundle, instantiates it,
 * hooks Update onto GameLoop.onUpdate and wires each direct child whose name contains "Bullet" as
 * a trigger volume that reports back to OnTriggerEnter and OnTriggerStay. Each frame Update
 * advances the chosen pathway (straight line or parabola), works through the effect queue one
 * effect at a time, spins the bullet children and chases a followed GameObject. Trigger contacts
 * are rate-limited per category and forwarded to Lua callbacks with this bullet's id. Dispose
 * unhooks Update and hides the object, and Initialize must succeed before methods that read bullet
 * without a check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class FightBullet : IDisposable
{
    /// <summary>
    /// Gravitational acceleration. Move uses it to derive the launch vertical speed and
    /// MoveParabolic uses it to reduce that speed each frame, so the same value on both sides makes
    /// the rise end at half the flight time.
    /// </summary>
    private readonly float g = 9.8f;

    private float time;                     //  经过的时间 [抛物线]
    private float verticalSpeed;            //  垂直速度 [抛物线]
    private Vector3 moveDirection;            //  [抛物线]
    private float angleSpeed;               //  旋转角速度 [抛物线]
    private float angle;                    //  初始与水平方向的夹角 [抛物线]

    private Vector3 targetPos = Vector3.zero; //  移动目的地

    private int speed = 1;                  //  每秒飞行的米数

    private int transverseSpeed;            //  横移速度
    private bool isMove;

    private string pathwayIndex;            //  轨迹模型

    private GameObject bullet;
    private int id;
    private TriggerEvent triggerEvent;
    private bool canTrigger;
    private Dictionary<string, GameObject> childList = new Dictionary<string, GameObject>();
    private List<GameObject> bulletList = new List<GameObject>();

    private bool isPlayEffect;
    private Queue<FightEffect> effectQueue = new Queue<FightEffect>();

    private Vector3 lookTarget;

    /// <summary>
    /// Id of the owning member, set by SetMemberId. Member contacts carrying this id are ignored.
    /// </summary>
    private int MemberId;

    /// <summary>
    /// Scratch value shared by the trigger handlers. It only holds meaning within a single call.
    /// </summary>
    private float interval;
    /// <summary>
    /// Minimum seconds between two member-collision callbacks. The timestamp is shared by all
    /// members, so two different members hit within the same 0.02 s produce only one callback.
    /// SetTriggerStayInterval overwrites it.
    /// </summary>
    private float memberTriggerInterval = 0.02f;
    private float lastMemberTriggerTime;

    /// <summary>
    /// One cooldown covers the Ground, Wall and Nonpenetrating tags together.
    /// </summary>
    private float wallTriggerInterval = 1f;
    private float lastWallTriggerTime;

    private float obstacleTriggerInterval = 1f;
    private float lastObstacleTriggerTime;

    private Rigidbody rigidbody;
    private BoxCollider collider;

    private bool isRotate = false;
    private Vector3 rotate = Vector3.zero;

    /// <summary>
    /// While set, Update pulls the bullet toward this object's position plus moveOffset every
    /// frame.
    /// </summary>
    private GameObject moveTarget;
    private Vector3 moveOffset = Vector3.zero;

    private Material bulletMat;
    private MeshRenderer bulletRender;

    /// <summary>
    /// Re-anchors the bullet to a member's hanging node. Position is the node's world position plus
    /// an offset along the node's own right, up and forward axes, so offset_z = 1 places it one
    /// unit in front of the node whichever way the node faces. The rotation values are applied as
    /// absolute world Euler angles, not relative to the node. A missing node returns before
    /// anything changes, and the name "none" suppresses the error log.
    /// </summary>
    public void ResetBullet(int memberId, string handingNode, int speed,
        float rotation_x = 0, float rotation_y = 0, float rotation_z = 0,
        float offset_x = 0, float offset_y = 0, float offset_z = 0)
    {
        var handling_node_go = FightManager.GetInstance().GetMemberHandingNode(memberId, handingNode);
        if (!handling_node_go)
        {
            if (handingNode != "none")
            {
                Debug.LogError(string.Format("成员【{0}】身上的子弹挂节点{1}不存在", memberId, handingNode));
            }
            
            return;
        }

        Vector3 position = handling_node_go.transform.position;
        Vector3 rotation = VectorHelper.ToVector3(rotation_x, rotation_y, rotation_z);
        Vector3 offset = handling_node_go.transform.right * offset_x + handling_node_go.transform.up * offset_y + handling_node_go.transform.forward * offset_z;
        SetPosition(position+ offset);
        SetEuler(rotation.x, rotation.y, rotation.z);

        SetBulletSpeed(speed);
        // Restores forward travel in case TrunBack had reversed it.
        direction = 1;
    }

    public void SetScale(float scale)
    {
        if (bullet)
        {
            bullet.transform.localScale = Vector3.one * scale;
        }
    }


    /// <summary>
    /// Loads the bundle before looking up the prefab inside it. A missing prefab logs and returns,
    /// which leaves bullet null and Update unsubscribed. The spawn offset is added in world space
    /// after instantiation, and InitChild runs last because it walks the instantiated hierarchy.
    /// </summary>
    public void Initialize(int _id, string gameModel, Vector3 pos, int speed, Quaternion rot, Vector3 offset)
    {
        id = _id;
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(gameModel)));
        GameObject sourcePrefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(gameModel),
            StringHelper.StringToSplit(gameModel));
        if (sourcePrefab == null)
        {
            Debug.LogError("FightBullet.Initialize: game_model:" + gameModel + " 为空");
            return;
        }

        bullet = GameObject.Instantiate(sourcePrefab, pos, rot);
        // For example, with id 12 a clone named "Arrow(Clone)" becomes "Arrow(12)".
        bullet.name = bullet.name.Replace("(Clone)", string.Format("({0})", id));
        SetPosition(GetPosition() + offset);

        canTrigger = true;

        // Dispose removes this subscription, and until then Update runs every frame.
        GameLoop.onUpdate += Update;
        SetBulletSpeed(speed);

        InitChild();
    }

    public void SetActive(bool active = true)
    {
        if (bullet)
        {
            bullet.SetActive(active);
        }
    }

    /// <summary>
    /// Iterates only the direct children. A name containing "Bullet" becomes a hit volume: it is
    /// tagged, gets a trigger BoxCollider, a TriggerEvent forwarding to this instance and a
    /// Rigidbody with gravity off, so physics reports triggers without pulling the child down. A
    /// name containing "Effect" is only recorded for AddEffect and GetChild. Two children with the
    /// same name make Dictionary.Add throw.
    /// </summary>
    private void InitChild()
    {

        foreach (Transform childTransform in bullet.transform)
        {
            string childName = childTransform.name;

            if (childName.Contains("Bullet"))
            {
                bulletList.Add(childTransform.gameObject);
                childList.Add(childName, childTransform.gameObject);

                childTransform.tag = "Bullet";

                BoxCollider c = childTransform.GetComponent<BoxCollider>();
                if (!c)
                {
                    c = childTransform.gameObject.AddComponent<BoxCollider>();
                }

                if (c)
                {
                    c.isTrigger = true;

                    // The field keeps only the most recently added TriggerEvent, and
                    // SetTriggerStayInterval later updates that one.
                    triggerEvent = childTransform.gameObject.AddComponent<TriggerEvent>();
                    triggerEvent.id = id;
                    triggerEvent.onEnterAction = OnTriggerEnter;
                    triggerEvent.onStayAction = OnTriggerStay;
                }

                Rigidbody r = childTransform.GetComponent<Rigidbody>();
                if (!r)
                {
                    r = childTransform.gameObject.AddComponent<Rigidbody>();
                }

                if (r!=null)
                {
                    r.useGravity = false;
                    r.freezeRotation = false;
                }


            }
            if (childName.Contains("Effect"))
            {
                childList.Add(childName, childTransform.gameObject);
            }
        }
    }

    /// <summary>
    /// Routes a contact by the other collider's tag and reports it to Lua with this bullet's id.
    /// Each category keeps its own timestamp, updated only when a callback actually fires. For
    /// example, a wall hit at t = 3.0 s suppresses every ground, wall or nonpenetrating contact
    /// until t = 4.0 s. Members and obstacles must carry a TriggerEvent to supply their id, and
    /// other tags are ignored.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (!canTrigger)
            return; 

        TriggerEvent triggerEvent = null;
        switch (other.tag)
        {
            case "Player":
            case "Monster":
                {
                    if (other.gameObject.TryGetComponent(out triggerEvent))
                    {
                        interval = Time.time - lastMemberTriggerTime;
                        if (interval < memberTriggerInterval)
                        {
                            return;
                        }

                        int otherId = triggerEvent.id;
                        // A contact with the owner returns without consuming the member cooldown.
                        if (otherId == MemberId)
                        {
                            return;
                        }

                        APP.EventManager.CallLuaFunc("callback_bullet_member_collision", id, otherId);
                        lastMemberTriggerTime = Time.time;
                    }                    
                }
                break;
            case "Ground":
            case "Wall":
            case "Nonpenetrating":
            {
                interval = Time.time - lastWallTriggerTime;
                if (interval < wallTriggerInterval)
                {
                    return;
                }

                // The tag is passed along so the callback can tell which kind of surface was
                // struck.
                APP.EventManager.CallLuaFunc("callback_bullet_ground_or_wall_collision", id, other.tag);
                lastWallTriggerTime = Time.time;
            }
                break;
            case "Obstacle":
               if(other.gameObject.TryGetComponent(out triggerEvent))
                {
                    interval = Time.time - lastObstacleTriggerTime;
                    if (interval < obstacleTriggerInterval)
                    {
                        return;
                    }

                    int otherId = triggerEvent.id;
                    APP.EventManager.CallLuaFunc("callback_bullet_obstacle_collision", id, otherId);
                    lastObstacleTriggerTime = Time.time;
                }
                break;
        }

    }

    /// <summary>
    /// Repeats only the member branch of OnTriggerEnter for ongoing contact. Because both handlers
    /// share lastMemberTriggerTime, a member inside the bullet is reported at most once per
    /// memberTriggerInterval, whether enter or stay fired.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (!canTrigger)
            return;

        TriggerEvent triggerEvent = null;
        switch (other.tag)
        {
            case "Player":
            case "Monster":
                {
                    if (other.gameObject.TryGetComponent(out triggerEvent))
                    {
                        interval = Time.time - lastMemberTriggerTime;
                        if (interval < memberTriggerInterval)
                        {
                            return;
                        }

                        int otherId = triggerEvent.id;
                        if (otherId == MemberId)
                        {
                            return;
                        }

                        APP.EventManager.CallLuaFunc("callback_bullet_member_collision", id, otherId);
                        lastMemberTriggerTime = Time.time;
                    }
                }
                break;
        }
    }

    public void AddHangEffect(string[] effectList)
    {
    }

    /// <summary>
    /// Stores the pathway and target and starts movement. For "parabolic" with a non-zero target it
    /// precomputes the arc. Example: distance 20 at speed 10 gives a half time of 1 s and
    /// verticalSpeed 9.8. The launch pitch is then atan(9.8 / 10) ≈ 44.4°, and angleSpeed is ≈
    /// 44.4° per second. Other pathways only read the stored name.
    /// </summary>
    public void Move(string pathway_index, float x, float y, float z)
    {
        pathwayIndex = pathway_index;

        targetPos = VectorHelper.ToVector3(x, y, z);
        isMove = true;

        if (targetPos != Vector3.zero && pathwayIndex == "parabolic")
        {
            this.time = 0;

            float time = Vector3.Distance(bullet.transform.position, targetPos) / this.speed / 2;
            verticalSpeed = g * time;

            // LookAt sets the yaw toward the target first. The next step then replaces the pitch
            // with -angle, which tilts the nose upward.
            bullet.transform.LookAt(targetPos);

            double t = System.Math.Atan(verticalSpeed / speed);
            angle = (float)(Mathf.Rad2Deg * t);
            bullet.transform.eulerAngles = VectorHelper.ToVector3(-angle, bullet.transform.eulerAngles.y, bullet.transform.eulerAngles.z);

            angleSpeed = angle / time;

            // This is the full vector to the target, height difference included. MoveParabolic
            // normalizes it and scales it by speed.
            moveDirection = targetPos - bullet.transform.position;
        }
    }

    /// <summary>
    /// Sideways speed in units per second along the bullet's local x axis. Its sign picks right or
    /// left, and only MoveLine applies it.
    /// </summary>
    public void TransverseMove(int transverseSpeed)
    {
        this.transverseSpeed = transverseSpeed;
    }

    public void SetBulletSpeed(int speed)
    {
        this.speed = speed;
    }

    public GameObject GetBullet()
    {
        return bullet;
    }

    public Vector3 GetPosition()
    {

        if (bullet)
        {
            return bullet.transform.position;
        }
        return Vector3.zero;
    }

    public void SetPosition(Vector3 postion)
    {
        if (bullet)
        {
            bullet.transform.position = postion;
        }
    }

    public void SetPosition(float x, float y, float z)
    {
        if (bullet)
        {
            bullet.transform.position = VectorHelper.ToVector3(x, y, z);
        }
    }

    public Vector3 GetEuler()
    {
        return bullet.transform.eulerAngles;
    }

    public void SetEuler(float x, float y, float z)
    {
        if (bullet)
        {
            bullet.transform.eulerAngles = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// Unknown pathway names fall back to straight-line motion. While the queue's head effect still
    /// exists, it is played and Update returns early, which skips rotation and following for that
    /// frame. An effect whose GameObject has been destroyed is dequeued, one per frame. Once the
    /// queue is empty, isPlayEffect resets.
    /// </summary>
    private void Update()
    {
        if (isMove == true && pathwayIndex != null)
        {
            switch (pathwayIndex)
            {
                case "none":
                    break;
                case "line":
                    MoveLine();
                    break;
                case "parabolic":
                    MoveParabolic();
                    break;
                default:
                    MoveLine();
                    break;
            }
        }

        if (isPlayEffect && effectQueue.Count != 0)
        {
            FightEffect effect = effectQueue.Peek();
            if (effect.GetGameObject() == null)
            {
                effectQueue.Dequeue();
                effectQueue.TrimExcess();
            }
            else
            {
                effect.Play();
                return;
            }

        }
        else if (isPlayEffect && effectQueue.Count == 0)
        {
            isPlayEffect = false;
        }

        if (isRotate)
        {
            for (int i = 0; i < bulletList.Count; i++)
            {
                bulletList[i].transform.Rotate(rotate);
            }
        }

        if (moveTarget && bullet)
        {
            // The step is speed / 100 units per frame, not per second. For example, speed 20 moves
            // 0.2 units each frame.
            bullet.transform.position = Vector3.MoveTowards(bullet.transform.position, moveTarget.transform.position+moveOffset, speed / 100f);
        }
    }

    /// <summary>
    /// Stops once the bullet drops below y = -3 (y + 2 &lt; -1). Otherwise it moves along the
    /// stored direction at speed and adds verticalSpeed − g·t upward, which is positive before the
    /// precomputed half time and negative after it. Pitch runs from −angle toward +angle at
    /// angleSpeed, so with Move's example the bullet is level at t = 1 s.
    /// </summary>
    private void MoveParabolic()
    {
        if (bullet.transform.position.y + 2 < -1)
        {
            isMove = false;
        }
        else
        {
            time += Time.deltaTime;

            float verticalSpeed = this.verticalSpeed - g * time;

            bullet.transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
            bullet.transform.Translate(Vector3.up * verticalSpeed * Time.deltaTime, Space.World);

            float angle = -this.angle + angleSpeed * time;
            bullet.transform.eulerAngles = VectorHelper.ToVector3(angle, bullet.transform.eulerAngles.y, bullet.transform.eulerAngles.z);
        }
    }


    /// <summary>
    /// Multiplier on forward speed, either 1 or -1. TrunBack flips it and ResetBullet resets it to
    /// 1.
    /// </summary>
    private int direction = 1;
    /// <summary>
    /// Translate defaults to local space, so "forward" follows the bullet's current facing. The
    /// bullet covers speed units per second.
    /// </summary>
    private void MoveLine()
    {
        bullet.transform.Translate(VectorHelper.ToVector3(0, 0, speed * Time.deltaTime * direction));

        if (transverseSpeed != 0)
        {
            if (transverseSpeed > 0)
            {
                bullet.transform.Translate(Vector3.right * transverseSpeed * Time.deltaTime);
            }
            else
            {
                bullet.transform.Translate(Vector3.left * Math.Abs(transverseSpeed) * Time.deltaTime);
            }
        }
    }

    public void TrunBack()
    {
        direction *= -1;
    }

    /// <summary>
    /// Destroys the queued effects, unhooks Update so movement and effect playback stop, and
    /// deactivates the bullet. The GameObject itself stays in the scene.
    /// </summary>
    public void Dispose()
    {
        triggerEvent = null;
        moveTarget = null;

        while (effectQueue.Count != 0)
        {
            FightEffect effect = effectQueue.Dequeue();
            if (effect != null)
            {
                effect.Dispose();
            }
            effectQueue.TrimExcess();
        }

        GameLoop.onUpdate -= Update;
        SetActive(false);


    }

    public void LookAtTarget(float target_x, float target_y, float target_z)
    {
        Vector3 targetPosition = VectorHelper.ToVector3(target_x, target_y, target_z);
        bullet.transform.LookAt(targetPosition);
    }

    public void SetCanTrigger(bool can)
    {
        canTrigger = can;
    }

    /// <summary>
    /// Sets the member cooldown used by both trigger handlers here. It also pushes the value to the
    /// stored TriggerEvent.
    /// </summary>
    public void SetTriggerStayInterval(float interval)
    {
        memberTriggerInterval = interval;
      
     
        if (triggerEvent)
        {
            triggerEvent.TriggerStayInterval = interval;
        }
    }

    public bool IsAvtive()
    {
        return this.bullet.activeSelf;
    }

    /// <summary>
    /// Performs a single frame's step, so the caller has to invoke it every frame. speed is in
    /// units per second.
    /// </summary>
    public void MoveLookAtPosition(float x, float y, float z, float speed)
    {
        LookAtTarget(x, y, z);
        // The world forward vector is a world-space step toward the target.
        bullet.transform.Translate(bullet.transform.forward * Time.deltaTime * speed, Space.World);
    }

    /// <summary>
    /// Moves first and then faces the point. Each call moves speed / 100 units, so speed 50 moves
    /// 0.5 units.
    /// </summary>
    public void MoveLookAtTarget(float x, float y, float z, float speed)
    {
        lookTarget.x = x;
        lookTarget.y = y;
        lookTarget.z = z;
        bullet.transform.position = Vector3.MoveTowards(bullet.transform.position, lookTarget, speed / 100);
        LookAtTarget(x, y, z);
    }

    /// <summary>
    /// Requires a child named exactly "Effect". InitChild records any name containing "Effect", but
    /// this lookup uses the exact key, and otherwise the method returns null. The effect is
    /// parented under that child and starts playing inside Initialize, and it is queued for Update
    /// to replay once PlayAllEffect is called.
    /// </summary>
    public FightEffect AddEffect(string game_model, float time, string effectState)
    {
        if (!childList.ContainsKey("Effect"))
        {
            return null;
        }

        FightEffect fightEffect = new FightEffect();
        fightEffect.Initialize(game_model, childList["Effect"], time, 0, 0, 0, 0, 0, 0, effectState);
        effectQueue.Enqueue(fightEffect);
        return fightEffect;
    }

    /// <summary>
    /// Turns on queue processing in Update. Effects play head first, and the next one starts only
    /// after the previous one's GameObject has been destroyed.
    /// </summary>
    public void PlayAllEffect()
    {
        isPlayEffect = true;
    }

    public void SetMemberId(int id)
    {
        MemberId = id;
    }
    /// <summary>
    /// rotate holds degrees added per frame to each Bullet child, in that child's local space.
    /// </summary>
    public void SetRotate(bool isrotate,float x=0,float y=0,float z=0)
    {
        isRotate = isrotate;
        rotate = new Vector3(x, y, z);
    }

    /// <summary>
    /// Update follows the target from the next frame on, and passing null stops the following.
    /// </summary>
    public void MoveToTarget(GameObject target, float offset_x=0, float offset_y=0, float offset_z=0)
    {
        if (offset_x != 0 || offset_y != 0 || offset_z != 0)
        {
            moveOffset = new Vector3(offset_x, offset_y, offset_z);
        }
        moveTarget = target;
    }

    /// <summary>
    /// Tweens each Bullet child's "_MainColor" to the new colour over duration seconds, with alpha
    /// fixed at 1. Reading renderer.material gives each renderer its own material instance.
    /// </summary>
    public void SetColor(float r,float g,float b,float duration=0)
    {
        for (int i = 0; i < bulletList.Count; i++)
        {
            bulletRender = bulletList[i].GetComponent<MeshRenderer>();
            if (bulletRender)
            {
                bulletMat = bulletRender.material;
                Color newColor = new Color(r,g,b);
                bulletMat.DOColor(newColor, "_MainColor", duration);
            }
        }
    }

    /// <summary>
    /// An unknown name returns the root bullet object rather than null.
    /// </summary>
    public GameObject GetChild(string childname)
    {
        if (bullet == null)
        {
            Debug.LogError("C# FightBullet:GetChild bullet 空 ");
            return null;
        }

        if (childList.ContainsKey(childname))
        {
            return childList[childname];
        }
      return bullet;
    }

    public void SetName(string name)
    {
        bullet.name = name;
    }
}
