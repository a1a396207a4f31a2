/*
 * Wraps one scene object that blocks A* pathfinding. Initialize loads its prefab from an asset
 * bundle and spawns it, while InitializeCustom adopts an existing object. Both tag and layer it as
 * Obstacle, find or add a BoxCollider, attach a TriggerEvent and ask AstarPath to re-evaluate the
 * graph over the collider's bounds. Dispose reverses this by rescanning the same bounds before
 * destroying the object. The other methods read or change the wrapped object and assume one of the
 * two initializers has set it.
 */
using System;
using DG.Tweening;
using UnityEngine;


public class FightObstacle : IDisposable
{
    private GameObject obstacle;
    private Animator animator;
    private int id;
    TriggerEvent triggerEvent;

    BoxCollider collider;
    Pathfinding.GraphUpdateScene gup;

    /// <summary>
    /// Positions and face angles default to zero, so a bare call spawns the prefab unrotated at the
    /// world origin.
    /// </summary>
    public void Initialize(int _id, string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        id = _id;
        string[] split = StringHelper.GetSplitAB(game_model);

        BundleData bundleData = AssetBundleHelper.StringToAB(split);

        APP.ABResources.LoadBundle(bundleData);

        GameObject Prefab = GameObjectHelper.GetObjectInABPaths(split, StringHelper.StringToSplit(game_model));

        // On a missing prefab the method returns early and leaves obstacle, collider and
        // triggerEvent unset, so later calls that use them directly need a successful load.
        if (Prefab == null)
        {
            UnityEngine.Debug.LogError("FightObstacle.Initialize: game_model:" + game_model + " 为空");
            return;
        }
        obstacle = GameObject.Instantiate(Prefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity);
        // Swaps Unity's clone suffix for the id, so a prefab named Rock spawned with id 7 becomes
        // Rock(7).
        obstacle.name = obstacle.name.Replace("(Clone)", string.Format("({0})", id));


        obstacle.transform.eulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);


        // Tag and layer go on the root and its direct children only, and grandchildren keep their
        // own.
        ChangeTag("Obstacle");
        ChangeLayer("Obstacle");


        //增加碰撞体
        if (obstacle.GetComponentInChildren<BoxCollider>())
        {
            // GetComponentInChildren also searches the root itself, so an existing box anywhere
            // below is reused, and a new one is added to the root only when none exists.
            collider = obstacle.GetComponentInChildren<BoxCollider>();
        }
        else
        {
            collider = obstacle.AddComponent<BoxCollider>();
        }

        // The TriggerEvent goes on whichever object holds the collider, which may be a child, and
        // carries the id and the enter callback.
        triggerEvent = collider.gameObject.AddComponent<TriggerEvent>();
        triggerEvent.id = id;
        triggerEvent.onEnterAction = OnTriggerEnter;

        // Built after the collider exists so its bounds cover the obstacle; updatePhysics makes
        // the graph recheck physics inside that box so the new obstacle is taken into account.
        Pathfinding.GraphUpdateObject guo = new Pathfinding.GraphUpdateObject(collider.bounds);
        guo.updatePhysics = true;

        AstarPath.active.UpdateGraphs(guo);
    }

    public void InitializeCustom(GameObject Obj, int _id)
    {
        if (Obj == null)
        {
            return;
        }
        id = _id;


        // Unlike Initialize, the caller's object is used as it is, with no move, rotation or
        // renaming.
        this.obstacle = Obj;

        ChangeTag("Obstacle");
        ChangeLayer("Obstacle");




        //增加碰撞体
        if (obstacle.GetComponentInChildren<BoxCollider>())
        {
            collider = obstacle.GetComponentInChildren<BoxCollider>();
        }
        else
        {
            collider = obstacle.AddComponent<BoxCollider>();
        }

        // Only the id is set on the TriggerEvent here, and no enter callback is assigned.
        triggerEvent = collider.gameObject.AddComponent<TriggerEvent>();
        triggerEvent.id = id;

        Pathfinding.GraphUpdateObject guo = new Pathfinding.GraphUpdateObject(collider.bounds);
        guo.updatePhysics = true;
        AstarPath.active.UpdateGraphs(guo);
    }

    //设置位置
    public void SetPosition(float x = 0, float y = 0, float z = 0)
    {
        obstacle.transform.position = VectorHelper.ToVector3(x, y, z);
    }


    //设置旋转角度
    public void SetEulerAngles(float x = 0, float y = 0, float z = 0)
    {
        obstacle.transform.eulerAngles = VectorHelper.ToVector3(x, y, z);
    }


    //设置缩放
    public void SetScale(float x = 0, float y = 0, float z = 0)
    {
        // The defaults are zero, so SetScale() with no arguments shrinks the object to zero size.
        obstacle.transform.localScale = VectorHelper.ToVector3(x, y, z);
    }


    public Vector3 GetPosition()
    {
        // Unity's null check is false for an object that was never set or has been destroyed, so
        // the method returns Vector3.zero instead of throwing.
        if (obstacle)
        {
            return obstacle.transform.position;
        }
        return Vector3.zero;
    }
    public GameObject GetGameObject()
    {
        return obstacle;
    }

    public int GetId()
    {
        return id;
    }




    public void OnTriggerEnter(Collider other)
    {
    }


    public void PlayAnimation(string animationName)
    {
        // The Animator is looked up once, on the root only, and then cached for later calls.
        if (animator == null)
        {
            animator = obstacle.GetComponent<Animator>();
        }
        animator.Play(animationName);
    }


    /// <summary>
    /// Destroys the object and re-evaluates the graph over the collider's bounds, with the collider
    /// switched off first, so the area becomes walkable again.
    /// </summary>
    public void Dispose()
    {
        // Only the reference is cleared here; the component goes with the destroyed object, since
        // it sits on the obstacle or one of its children.
        triggerEvent = null;

        if (collider)
        {
            // Bounds are read while the collider is still enabled, because a disabled collider
            // reports empty bounds.
            Pathfinding.GraphUpdateObject guo = new Pathfinding.GraphUpdateObject(collider.bounds);
            guo.updatePhysics = true;
            collider.enabled = false;
            AstarPath.active.UpdateGraphs(guo);
        }
        GameObject.Destroy(obstacle);
        obstacle = null;
    }

    public void SetTrigger(bool isTrigger)
    {
        this.collider.isTrigger = isTrigger;
    }
    public bool IsAvtive()
    {
        // activeSelf reflects only this object's own flag, so it can be true while a parent is
        // inactive.
        return obstacle.activeSelf;
    }



    /// <summary>
    /// 改变障碍物的层级
    /// </summary>
    public void ChangeLayer(string targetLayer)
    {
        // NameToLayer returns -1 for a name missing from the project's layer list, and the object
        // then stays on its current layer.
        if (LayerMask.NameToLayer(targetLayer) == -1)
        {
            Debug.Log("Layer中不存在,请手动添加LayerName");
            return;
        }

        obstacle.layer = LayerMask.NameToLayer(targetLayer);
        foreach (Transform n in obstacle.transform)
        {
            n.gameObject.layer = LayerMask.NameToLayer(targetLayer);
        }
    }

    /// <summary>
    /// 改变障碍物的Tag
    /// </summary>
    public void ChangeTag(string tagName)
    {
        obstacle.tag = tagName;
        foreach (Transform n in obstacle.transform)
        {
            n.gameObject.tag = tagName;
        }
    }


    /// <summary>
    /// 获取碰撞盒的四个点的位置
    /// </summary>
    /// <returns></returns>
    public Vector3[] GetColliderRect()
    {
        Vector3[] vec = new Vector3[4];
        // Without a collider, the four corners stay at Vector3.zero.
        if (!collider)
        {
            return vec;
        }

        // The box is placed by the collider's own transform, which may be a child of the obstacle,
        // so its center is turned into world space and its size scaled.
        Transform t = collider.transform;
        Vector3 pos = t.TransformPoint(collider.center);
        Vector3 size = Vector3.Scale(collider.size, t.lossyScale);
        // All four points lie on the bottom face. For a centre at the origin, no rotation, unit
        // scale and size (2,4,6), they are (1,-2,3), (-1,-2,3), (1,-2,-3) and (-1,-2,-3):
        // front-right, front-left, back-right and back-left.
        Vector3 v1 = pos + t.forward * (size.z / 2) + t.right * (size.x / 2) - t.up * (size.y / 2);
        Vector3 v2 = pos + t.forward * (size.z / 2) - t.right * (size.x / 2) - t.up * (size.y / 2);
        Vector3 v3 = pos - t.forward * (size.z / 2) + t.right * (size.x / 2) - t.up * (size.y / 2);
        Vector3 v4 = pos - t.forward * (size.z / 2) - t.right * (size.x / 2) - t.up * (size.y / 2);
        vec[0] = v1;
        vec[1] = v2;
        vec[2] = v3;
        vec[3] = v4;
        return vec;
    }
}
