/*
 * Wraps one particle-system instance spawned from an asset-bundle prefab. One Initialize places it
 * in world space, while the other parents it under a GameObject in local space and takes its
 * delete time from the caller; both start playback immediately. deleteTime is only stored for
 * callers to read, while setAutoRelease actually schedules destruction from the particle timings.
 * The setters, getters and SetParent without a null check need a successful Initialize first.
 */
using System;
using UnityEngine;

public class FightEffect : IDisposable
{
    private ParticleSystem particle;
    private int effectId;

    private float deleteTime = -1;
    private string m_effectState = "";
    /// <summary>
    /// Renames the instance only if it already exists. Called before Initialize, it just stores the
    /// id.
    /// </summary>
    public void SetId(int id)
    {
        effectId = id;
        if (particle)
        {
            particle.gameObject.name = particle.gameObject.name.Replace("(Clone)", string.Format("({0})", effectId));
        }
    }

    public int GetId()
    {
        return effectId;
    }

    /// <summary>
    /// Clears trails on direct children only. This stops a restarted system from drawing a streak
    /// from its previous position.
    /// </summary>
    private void ClearTrailRenderPoint()
    {
        foreach (Transform child in particle.transform)
        {
            TrailRenderer r = child.gameObject.GetComponent<TrailRenderer>();
            if (r)
            {
                r.Clear();
            }
        }
    }

    /// <summary>
    /// Spawns the effect in world space, and the rotation is applied after spawning. deleteTime
    /// stays -1 unless effectState is "once".
    /// </summary>
    public void Initialize(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0, string effectState = "once")
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject sourcePrefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model),
            StringHelper.StringToSplit(game_model));
        if (sourcePrefab == null)
        {
            Debug.LogError("FightEffect.Initialize: game_model:" + game_model + " 为空");
            return;
        }

        // The ParticleSystem must sit on the prefab's root object for particle to be found.
        particle = GameObject.Instantiate(sourcePrefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity).GetComponent<ParticleSystem>();
        particle.transform.eulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);

        Play();
       m_effectState = effectState;
        if (effectState == "once")
        {
            // For "once" effects the delete time is the start delay, the duration and the start
            // lifetime together, for example 0 + 1 + 1.5 = 2.5 s, so the last particle can finish.
            deleteTime = particle.main.startDelayMultiplier + particle.main.duration + particle.main.startLifetimeMultiplier;
        }
    }

    /// <summary>
    /// Schedules a delayed Destroy using the same timing sum that Initialize stores as deleteTime.
    /// </summary>
    public void setAutoRelease()
    {
        if (m_effectState == "once")
        {
            // Has no effect unless Initialize was used with "once".
            GameObject.Destroy(particle.gameObject, particle.main.startDelayMultiplier + particle.main.duration + particle.main.startLifetimeMultiplier);
        }
    }

    public float getDeleteTime()
    {
        return deleteTime;
    }

    /// <summary>
    /// Spawns the effect at (x, y, z) in world space, then reparents it and reapplies the same
    /// values as local position and rotation, so the final placement is relative to parent.
    /// deleteTime takes the caller's time whatever the state.
    /// </summary>
    public void Initialize(string game_model, GameObject parent, float time, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0, string effectState = "once")
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject sourcePrefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model),
            StringHelper.StringToSplit(game_model));
        if (sourcePrefab == null)
        {
            Debug.LogError("FightEffect.Initialize: game_model:" + game_model + " 为空");
            return;
        }

        particle = GameObject.Instantiate(sourcePrefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity).GetComponent<ParticleSystem>();
        particle.transform.SetParent(parent.transform);
        particle.transform.localPosition = VectorHelper.ToVector3(x, y, z);
        particle.transform.localEulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);
        deleteTime = time;
        m_effectState = effectState;
        Play();
    }

    public void SetParent(Transform parent)
    {
        particle.transform.SetParent(parent);
    }

    public void SetPosition(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.position = VectorHelper.ToVector3(x, y, z);
    }

    public void SetLocalPosition(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.localPosition = VectorHelper.ToVector3(x, y, z);
    }
    public void SetEuler(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.eulerAngles = VectorHelper.ToVector3(x, y, z);
    }

    public void SetLocalEuler(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.localEulerAngles = VectorHelper.ToVector3(x, y, z);
    }

    public void SetScale(float scale)
    {
        particle.transform.localScale = Vector3.one * scale;
    }

    public Vector3 GetPosition()
    {
        return particle.transform.position;
    }

    public void Play()
    {
        if (particle == null)
            return;

        // The isPlaying guard lets Play be called every frame, as FightBullet.Update does, without
        // restarting the system or clearing its trails each time.
        if (!particle.isPlaying)
        {
            ClearTrailRenderPoint();
            particle.Play();
        }
    }

    public bool IsPlaying()
    {
        if (particle == null)
            return false;
        return particle.isPlaying;
    }

    public void Pause()
    {
        if (particle == null)
            return;

        if (!particle.isPaused)
        {
            particle.Pause();
        }
    }

    public void Stop()
    {
        if (particle == null)
            return;

        if (!particle.isStopped)
        {
            particle.Stop();
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame. Afterwards Unity's overloaded null check makes
    /// particle compare equal to null, so GetGameObject returns null, which is how
    /// FightBullet.Update detects finished effects.
    /// </summary>
    public void Remove()
    {
        if (particle == null)
            return;

        GameObject.Destroy(particle.gameObject);
    }

    public GameObject GetGameObject()
    {
        if (particle != null)
            return particle.gameObject;
        return null;
    }

    public void Dispose()
    {
        Remove();
    }

    public bool IsAvtive()
    {
        return this.particle.gameObject.activeSelf;
    }

    public void SetActive(bool active = true)
    {
        if (particle)
        {
            particle.gameObject.SetActive(active);
        }
    }
}
