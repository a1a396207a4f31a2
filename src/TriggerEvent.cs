using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 触发器事件转发: hands the engine's trigger messages of this collider to the owner's actions and
/// carries the owner's id, so whoever touches this collider can tell which unit it belongs to.
/// </summary>
public class TriggerEvent : MonoBehaviour
{
    public int id;
    public Action<Collider> onEnterAction;
    public Action<Collider> onStayAction;
    /// <summary>
    /// Least game time in seconds between two stay calls for the same other collider; 0 passes
    /// every frame. The enter call counts as the first one.
    /// </summary>
    public float TriggerStayInterval = 0f;

    private Dictionary<Collider, float> lastStayTime = new Dictionary<Collider, float>();

    void OnTriggerEnter(Collider other)
    {
        lastStayTime[other] = Time.time;
        onEnterAction?.Invoke(other);
    }

    void OnTriggerStay(Collider other)
    {
        float last;
        if (lastStayTime.TryGetValue(other, out last) && Time.time - last < TriggerStayInterval)
        {
            return;
        }
        lastStayTime[other] = Time.time;
        onStayAction?.Invoke(other);
    }

    void OnDisable()
    {
        // A collider leaving while disabled gets no exit message, so the times start over.
        lastStayTime.Clear();
    }
}
