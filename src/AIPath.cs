using UnityEngine;

/// <summary>
/// 道具寻路 (not the A* Pathfinding.AIPath): moves a prop straight at a target object, one step per
/// UpdateCallback, which the prop's owner calls once a frame. The speed starts at the prop's base
/// speed (its FightData.propData.BaseMove, else the default, or min_speed when larger), grows by cps units a second
/// every second and stays within max_speed when that is set. It arrives within detectionRange of the
/// target (or on it), and then objMove goes back to Free.
/// </summary>
public class AIPath : MonoBehaviour
{
    public DMoveObj objMove = DMoveObj.Free;
    private float speed;
    private float cps;
    private float maxSpeed;
    private float minSpeed;
    private float detectionRange;
    private GameObject self;
    private GameObject target;
    private Vector3 lastTargetPos;

    public void Set(GameObject self, GameObject target, float cps, float max_speed, float min_speed, float detectionRange)
    {
        this.self = self != null ? self : gameObject;
        this.target = target;
        this.cps = cps;
        this.maxSpeed = max_speed;
        this.minSpeed = min_speed;
        this.detectionRange = detectionRange;
        lastTargetPos = target.transform.position;

        FightData data = FightData.Of(this.self);
        speed = data != null && data.propData != null ? data.propData.BaseMove : FightData.PropData.DefaultMove;
        speed = ClampSpeed(speed);
        objMove = DMoveObj.Move;
    }

    public void SetSpeed(float speed)
    {
        this.speed = ClampSpeed(speed);
    }

    private float ClampSpeed(float v)
    {
        if (v < minSpeed)
        {
            v = minSpeed;
        }
        if (maxSpeed > 0 && v > maxSpeed)
        {
            v = maxSpeed;
        }
        return v;
    }

    public void UpdateCallback()
    {
        if (objMove != DMoveObj.Move || !self)
        {
            return;
        }
        // A target destroyed on the way leaves its last position as the goal.
        if (target)
        {
            lastTargetPos = target.transform.position;
        }
        float dt = Time.deltaTime;
        speed = ClampSpeed(speed + cps * dt);

        Vector3 pos = self.transform.position;
        float dis = Vector3.Distance(pos, lastTargetPos);
        float step = speed * dt;
        if (dis <= detectionRange || dis <= step)
        {
            if (dis <= step)
            {
                self.transform.position = lastTargetPos;
            }
            objMove = DMoveObj.Free;
            return;
        }
        self.transform.position = Vector3.MoveTowards(pos, lastTargetPos, step);
    }

    void OnDisable()
    {
        // A prop put back into the pool stops moving.
        objMove = DMoveObj.Free;
    }
}
