/*
 * Wraps one pooled fight unit: ReInit takes a unit model from FightPoolManager, attaches a
 * FightJoint to its "body" child and places it, and the other methods move, turn, scale and
 * animate that object. _fightOperaType is the busy flag these methods share: DoJump sets it to
 * Jump and its tween completion clears it, MoveToTarget sets Move and Update clears it once AIPath
 * reports Free, and CheckIsFree reads it. Dispose hands the object back to the pool and nulls it,
 * after which the transform setters do nothing and IsAvtive returns false.
 */
using DG.Tweening;
using UnityEngine;

public partial class FightProp
{
    /// <summary>
    /// Set through SetId and returned by GetId; Dispose leaves it unchanged.
    /// </summary>
    int _id = 0;
    public FightData CustomData = null;
    public FightData ProjectileData = null;
    GameObject _goObject = null;
    /// <summary>
    /// None means idle, which CheckIsFree tests; the jump completion callback, Update and Dispose
    /// set it back to None.
    /// </summary>
    DFightOperaType _fightOperaType = DFightOperaType.None;
    /// <summary>
    /// Target position captured when MoveToTarget starts; cleared by Update once the move is Free
    /// and by Dispose.
    /// </summary>
    Vector3 _targetPosition = Vector3.zero;

    public bool Initialize(string propKey, float x = 0.0f, float y = 0.0f, float z = 0.0f)
    {
        ReInit(x, y, z);
        // An empty key skips the UpdateAnimation call, so the unit is placed but its animation is
        // not updated.
        if (propKey != "")
        {
            UpdateAnimation();
        }
        return true;
    }

    public void ReInit(float x = 0.0f, float y = 0.0f, float z = 0.0f)
    {
        // Each call takes a fresh object from the pool and overwrites _goObject.
        GameObject goPrefab = FightPoolManager.GetModel(FightEnum.EFightObject.Unit);
        _goObject = FightPoolManager.Malloc(goPrefab);
        _goObject.name = "Character";
        Transform t = _goObject.transform.Find("body");
        GameObject goJoint = FightPoolManager.GetModel(FightEnum.EFightObject.Joint);
        // A pooled object that already carries a FightJoint from an earlier use gets it again.
        FightJoint fightJoint;
        if (!_goObject.TryGetComponent<FightJoint>(out fightJoint))
        {
            fightJoint = _goObject.AddComponent<FightJoint>();
        }
        fightJoint.Initialize(t, goJoint);
        SetPosition(x, y, z);
    }

    public bool CheckIsFree()
    {
        return _fightOperaType == DFightOperaType.None;
    }

    public void SetId(int id)
    {
        _id = id;
    }

    public int GetId()
    {
        return _id;
    }

    public void SetPosition(float x = 0.0f, float y = 0.0f, float z = 0.0f)
    {
        if (_goObject == null)
        {
            return;
        }
        _goObject.transform.position = new Vector3(x, y, z);
    }

    public Vector3 GetPosition()
    {
        if (_goObject == null)
        {
            return Vector3.zero;
        }
        return _goObject.transform.position;
    }

    public void SetEulerAngles(float x = 0.0f, float y = 0.0f, float z = 0.0f)
    {
        if (_goObject == null)
        {
            return;
        }

        _goObject.transform.eulerAngles = new Vector3(x, y, z);
    }

    public void SetScale(float x = 0.0f, float y = 0.0f, float z = 0.0f)
    {
        if (_goObject == null)
        {
            return;
        }

        _goObject.transform.localScale = new Vector3(x, y, z);
    }

    public GameObject GetGameObject()
    {
        return _goObject;
    }

    public void PlayAnimation(string key)
    {
        if (CustomData.animaData == null || key == "")
        {
            return;
        }
        CustomData.animaData.CurAnimaState = key;
        CustomData.animaData.CheckPlayAnima();
    }

    public void Dispose()
    {
        // Deactivating comes first, so the object is already hidden when its data is disposed and
        // it goes back to the pool.
        SetActive(false);
        _fightOperaType = DFightOperaType.None;
        _targetPosition = Vector3.zero;
        if (CustomData != null)
        {
            CustomData.Dispose();
            CustomData = null;
        }
        if (ProjectileData != null)
        {
            ProjectileData.Dispose();
            ProjectileData = null;
        }
        if (_goObject)
        {
            FightUtil.MergeSpriteUV(_goObject, -1);
            FightPoolManager.Retrieve(_goObject);
            // Nulling the reference makes later SetPosition, SetActive and similar calls return
            // early instead of touching the returned object.
            _goObject = null;
        }
    }

    public void DoJump(float startX, float startY, float targetX, float targetY, float durTime = 1)
    {
        SetPosition(startX, startY);
        _fightOperaType = DFightOperaType.Jump;
        Vector3 startPos = new Vector3(startX, startY, 0f);
        Vector3 targetPos = new Vector3(targetX, targetY, 0f);
        // DOJump tweens to targetPos over durTime seconds with one jump; the completion callback
        // frees the unit, removes the tweens on the transform and plays IDLE.
        _goObject.transform.DOJump(targetPos, startPos.y, 1, durTime).OnComplete(() =>
        {
            _fightOperaType = DFightOperaType.None;
            _goObject.transform.DestroyDOTween();
            PlayAnimation(DEntityActionKey.IDLE);
        });
        // Facing follows the horizontal direction: start x 2 to target x 5 turns right, while an
        // equal x such as 5 to 5 falls to TurnLeft.
        if (targetPos.x > startPos.x)
        {
            CustomData.animaData.TurnRight();
        }
        else
        {
            CustomData.animaData.TurnLeft();
        }
    }

    public void MoveToTarget(GameObject target, float cps = 0.0f, float max_speed = 0.0f, float min_speed = 0.0f, float detectionRange = 0.0f)
    {
        if (target == null)
        {
            return;
        }
        // The AIPath component is added on the first move and reused by later ones.
        AIPath ap = _goObject.GetComponent<AIPath>();
        if (ap == null)
        {
            ap = _goObject.AddComponent<AIPath>();
        }
        _targetPosition = target.transform.position;
        ap.Set(_goObject, target, cps, max_speed, min_speed, detectionRange);
        _fightOperaType = DFightOperaType.Move;
    }

    public void Update()
    {
        AIPath ap = _goObject.GetComponent<AIPath>();
        if (ap == null)
        {
            return;
        }
        ap.UpdateCallback();
        // Free from AIPath marks the move as finished and makes the unit free again.
        if (ap.objMove == DMoveObj.Free)
        {
            _fightOperaType = DFightOperaType.None;
            _targetPosition = Vector3.zero;
        }
    }

    public void SetSpeed(float speed)
    {
        // A speed of 0 is ignored entirely; neither BaseMove nor the path speed changes.
        if (speed == 0)
        {
            return;
        }

        CustomData.propData.BaseMove = speed;

        AIPath ap = _goObject.GetComponent<AIPath>();
        if (ap == null)
        {
            return;
        }

        ap.SetSpeed(speed);
    }

    public bool IsAvtive()
    {
        if (_goObject == null)
        {
            return false;
        }

        // An object for which IsColResetUsed reports true counts as inactive even when activeSelf
        // is true.
        if (_goObject.IsColResetUsed())
        {
            return false;
        }

        return _goObject.activeSelf;
    }

    public void SetActive(bool active = true)
    {
        if (_goObject == null)
        {
            return;
        }
        _goObject.SetActive(active);
    }
}
