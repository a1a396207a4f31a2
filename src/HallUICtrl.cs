using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

/// <summary>
/// 大厅沙盘: the behaviour of the "UI_Object" prefab. Its "mapList" node holds one sandbox per map
/// path (named after the map asset), its "SandboxCamera" child looks at them. Touching a sandbox is
/// done through the sandbox's colliders, so "can touch" switches those colliders.
/// </summary>
public class HallUICtrl : MonoBehaviour
{
    public GameObject mapList;
    private Camera sandboxCamera;
    private List<GameObject> sandboxList = new List<GameObject>();
    private Vector3 camInitPos;
    private Quaternion camInitRot;
    private GGraph holder;

    void Awake()
    {
        if (mapList == null)
        {
            Transform t = transform.Find("mapList");
            mapList = t != null ? t.gameObject : gameObject;
        }
        sandboxCamera = GetComponentInChildren<Camera>();
        if (sandboxCamera != null)
        {
            camInitPos = sandboxCamera.transform.localPosition;
            camInitRot = sandboxCamera.transform.localRotation;
        }
    }

    /// <summary>
    /// The map bundles must be loaded (FightManager.InitHallUICtrl); a missing map is logged and
    /// skipped, so the sandbox indices follow the maps that were found.
    /// </summary>
    public void InitSandbox(string[] mapPaths)
    {
        foreach (string path in mapPaths)
        {
            GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(path), StringHelper.StringToSplit(path));
            if (prefab == null)
            {
                Debug.LogError("HallUICtrl.InitSandbox: map " + path + " 为空");
                continue;
            }
            GameObject sandbox = Instantiate(prefab, mapList.transform);
            sandbox.name = prefab.name;
            sandboxList.Add(sandbox);
        }
    }

    public GameObject GetSandbox(int index)
    {
        if (index < 0 || index >= sandboxList.Count)
        {
            return null;
        }
        return sandboxList[index];
    }

    public void SetSandboxCanTouch(bool canTouch)
    {
        foreach (GameObject sandbox in sandboxList)
        {
            SetCollidersEnabled(sandbox, canTouch);
        }
    }

    public void SetSandboxCanTouch(string boxName, bool canTouch)
    {
        foreach (GameObject sandbox in sandboxList)
        {
            if (sandbox && sandbox.name == boxName)
            {
                SetCollidersEnabled(sandbox, canTouch);
            }
        }
    }

    private void SetCollidersEnabled(GameObject sandbox, bool on)
    {
        if (!sandbox)
        {
            return;
        }
        foreach (Collider c in sandbox.GetComponentsInChildren<Collider>())
        {
            c.enabled = on;
        }
    }

    /// <summary>
    /// Puts the sandbox camera back where the prefab had it.
    /// </summary>
    public void InitSandboxCamPos()
    {
        if (sandboxCamera == null)
        {
            return;
        }
        sandboxCamera.transform.localPosition = camInitPos;
        sandboxCamera.transform.localRotation = camInitRot;
    }

    /// <summary>
    /// The map (sandbox list) is the hall's main view when isMap, else it is hidden.
    /// </summary>
    public void SetMapMain(bool isMap)
    {
        mapList.SetActive(isMap);
    }

    /// <summary>
    /// 0 by day (06:00 to 17:59 local time), 1 by night.
    /// </summary>
    public int GetMapDayOrNight()
    {
        int hour = DateTime.Now.Hour;
        return hour >= 6 && hour < 18 ? 0 : 1;
    }

    /// <summary>
    /// Shows this object inside the FairyGUI root through a wrapper holder, once.
    /// </summary>
    public void SetUIObjToGRoot()
    {
        if (holder != null)
        {
            return;
        }
        holder = new GGraph();
        holder.SetNativeObject(new GoWrapper(gameObject));
        GRoot.inst.AddChild(holder);
    }
}
