using DG.Tweening;
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : Singleton<UIManager>
{
    #region 画布通用
    public Dictionary<string, NTexture> _textureDict = new Dictionary<string, NTexture>();
    private Dictionary<string, UIPanel> panelDict = new Dictionary<string, UIPanel>();

    #region  坐标转换

    /// <summary>
    /// 全局坐标转换为本地坐标 用于设置面板坐标位置
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public Vector2 GlobalToLocal(float x, float y)
    {
        return GRoot.inst.GlobalToLocal(new Vector2(x, y));

    }

    /// <summary>
    /// 本地坐标转换为全局坐标 用于获取面板坐标位置
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public Vector2 LocalToGlobal(float x, float y)
    {
        return GRoot.inst.LocalToGlobal(new Vector2(x, y));
    }

    /// <summary>
    /// 本地坐标转换为FGUI窗口坐标
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public Vector2 LocalToRoot(float x, float y)
    {
        return GRoot.inst.LocalToRoot(new Vector2(x, y), GRoot.inst);
    }

    /// <summary>
    /// FGUI窗口坐标转换为本地坐标
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public Vector2 RootToLocal(float x, float y)
    {
        return GRoot.inst.RootToLocal(new Vector2(x, y), GRoot.inst);
    }

    /// <summary>
    /// 世界坐标转换为FGUI本地坐标
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    public Vector2 WorldToGRootLocal(float x, float y, float z)
    {
        var ve = Camera.main.WorldToScreenPoint(new Vector3(x, y, z));
        // Unity screen coordinates grow upward from the bottom, while FairyGUI global coordinates
        // grow downward from the top, so y is flipped before converting. For example, with a
        // screen height of 1920, a screen y of 100 becomes 1820.
        ve.y = Screen.height - ve.y;
        return GRoot.inst.GlobalToLocal(ve);
    }

    /// <summary>
    /// 获取屏幕宽度
    /// </summary>
    /// <returns></returns>
    public int ScreenWidth()
    {
        return Screen.width;
    }
    /// <summary>
    /// 获取屏幕高度
    /// </summary>
    /// <returns></returns>
    public int ScreenHeight()
    {
        return Screen.height;
    }
    #endregion

    #endregion

    #region 3D物体

    /// <summary>
    /// 设置UI中3D物体的旋转
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    public void SetFUI3DObjectRotation(GameObject gameObject, float x, float y, float z)
    {
        Vector3 targetRot = VectorHelper.ToVector3(x, y, z);
        gameObject.transform.localEulerAngles = targetRot;
    }

    /// <summary>
    /// 设置UI中3D物体的位置
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    public void SetFUI3DObjectPosition(GameObject gameObject, float x, float y, float z)
    {
        Vector3 targetPosition = VectorHelper.ToVector3(x, y, z);
        gameObject.transform.localPosition = targetPosition;
    }

    /// <summary>
    /// 设置UI中3D物体的大小
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    public void SetFUI3DObjectScale(GameObject gameObject, float x, float y, float z)
    {
        // The scale is multiplied onto the current local scale rather than replacing it. Calling
        // this twice with 2 gives four times the original size, and passing 1,1,1 leaves the size
        // unchanged.
        Vector3 targetScale = VectorHelper.ToVector3(gameObject.transform.localScale.x * x, gameObject.transform.localScale.y * y, gameObject.transform.localScale.z * z);
        gameObject.transform.localScale = targetScale;
    }

    /// <summary>
    /// 遥感改变方向 3D模型
    /// </summary>
    /// <param name="gameObject">需要改变方向的物体</param>
    /// <param name="z">目标本地 Z 坐标</param>
    /// <param name="duration">补间时长（秒）</param>
    /// <returns></returns>
    public void TweenToPosition(GameObject gameObject, float z, float duration)
    {
        gameObject.transform.DOLocalMoveZ(z, duration).SetEase(Ease.InOutCubic);
    }
    #endregion

    #region 循环列表,优化使用
    /// <summary>
    /// 在FUI面板上加载UI
    /// </summary>
    /// <param name="panelName"></param>
    /// <returns></returns>
    public FairyGUI.GComponent CreateUIToPanel(string panelName)
    {
        // 查看是否已经有对应的 包面板，如果有的话直接显示出来
        UIPanel uIPanel;
        // A panel that was already created and only hidden is turned back on and reused. Its
        // package and component are not loaded a second time.
        if (panelDict.TryGetValue(panelName, out uIPanel))
        {
            uIPanel.gameObject.SetActive(true);
            return uIPanel.ui;
        }

        //仅仅只是用于加载 FGUI 组件的。画布菌放在untity 界面上
        var obj = new GameObject(panelName);
        //得放在5 号层 不然没事件
        obj.layer = 5;

        uIPanel = obj.AddComponent<UIPanel>();
        // The package name and the component name are both taken from panelName. A panel can only
        // be created when its FairyGUI package holds a component with the same name.
        uIPanel.packageName = panelName;
        uIPanel.componentName = panelName;

        //策略 2 后边不用改高度
        uIPanel.fitScreen = FitScreen.FitSize;

        uIPanel.CreateUI();


        // The panel is only added to the dictionary after CreateUI has run. If CreateUI throws,
        // nothing is cached and the next call will try again.
        panelDict.Add(panelName, uIPanel);

        return uIPanel.ui;
    }

    // 隐藏界面
    public void HidePanel(string panelName, bool isRelease)
    {
        UIPanel uIPanel;
        if (!panelDict.TryGetValue(panelName, out uIPanel))
            return;

        //是否释放资源
        if (isRelease)
        {
            // Releasing destroys the panel's GameObject and removes its entry from the dictionary.
            // The next CreateUIToPanel call will then build the panel from scratch.
            GameObject.Destroy(uIPanel.gameObject);
            panelDict.Remove(panelName);
        }
        else
        {
            uIPanel.gameObject.SetActive(false);
        }




    }
    #endregion


    /// <summary>
    /// 从指定模型ab资源包中加载模型，并设置为指定节点的子级
    /// </summary>
    /// <param name="gameObject">父节点ui</param>
    /// <param name="gameModel">ab资源路径</param>
    /// <param name="node">父节点ui中的指定节点名称</param>
    public void CreateModelToUIObject(GameObject gameObject, string gameModel, string node)
    {
        // The bundle has to be loaded before the prefab is looked up inside it.
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(gameModel)));
        GameObject objPrefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(gameModel), StringHelper.StringToSplit(gameModel));
        if (objPrefab == null)
        {
            Debug.LogError("FightMember.CreateModel: game_model:" + gameModel + " 为空");
            return;
        }

        // When the target has no ReferenceCollector, the instance is left at the scene root. The
        // zero local position and rotation below then count as world space.
        GameObject obj = GameObject.Instantiate<GameObject>(objPrefab, Vector3.zero, Quaternion.identity);

        ReferenceCollector rc;
        if (gameObject.TryGetComponent<ReferenceCollector>(out rc))
        {
            //根据Key:node，寻找在Component上对应的Object（Transform）
            GameObject memberRoot = rc.Get<GameObject>(node);
            if (memberRoot == null)
            {
                Debug.LogWarning("FightMember.GetMemberChild " + node + " 为空");
                GameObject.Destroy(obj);
                return;
            }
            obj.transform.SetParent(memberRoot.transform);
        }

        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
    }


    public void RemoveModelFromUIObject(GameObject gameObject, string node)
    {
        ReferenceCollector rc;
        if (gameObject.TryGetComponent<ReferenceCollector>(out rc))
        {
            //根据Key:node，寻找在Component上对应的Object（Transform）
            GameObject memberRoot = rc.Get<GameObject>(node);
            if (memberRoot == null)
            {
                Debug.LogWarning("FightMember.GetMemberChild " + node + " 为空");
                return;
            }
            // GetComponentsInChildren includes the root transform itself. The name check keeps the
            // root alive only when its name equals node.
            Transform[] children = memberRoot.transform.GetComponentsInChildren<Transform>();
            foreach (var childTransform in children)
            {
                if (childTransform.name != node)
                {
                    GameObject.Destroy(childTransform.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 播放Unity动画
    /// </summary>
    /// <param name="gObj"></param>
    /// <param name="animName"></param>
    /// <param name="restartTime"></param>
    public void PlayUI3DObjectAnim(GameObject gObj, string animName, float restartTime = -1)
    {
        Animator Anim = gObj.GetComponent<Animator>();
        if (Anim)
        {
            // -1 is the marker for "no restart time". Any other value is passed as the normalized
            // start time on layer 0.
            if (restartTime == -1)
                Anim.Play(animName);
            else
                Anim.Play(animName, 0, restartTime);
        }
    }


    /// <summary>
    /// 滑动当前第一个节点的位置获取
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public int GetFirstChildInGList(GList list)
    {
        GObject first = list.GetChildAt(0);
        if (first == null)
            return -1;

        // A single column scrolls vertically, so its item height and posY are used; otherwise the
        // item width and posX. The gap added depends on the layout.
        float itemSize = first.width;
        float scrollPos = list.scrollPane.posX;
        if (list.layout == ListLayoutType.SingleColumn)
        {
            itemSize = first.height + list.lineGap;
            scrollPos = list.scrollPane.posY;
        }
        else if (list.layout == ListLayoutType.SingleRow)
        {
            itemSize += list.columnGap;
        }

        // The index is rounded half away from zero. For example, with posX 250 and an item size of
        // 100, 2.5 becomes 3.
        decimal a = Math.Round((decimal)(scrollPos / itemSize), 0, MidpointRounding.AwayFromZero);
        return (int)a;
    }

    public void ShowFps()
    {
        GameObject.Find("GameLoader").GetComponent<DebugGUI>().ShowFps();
    }
    public void HideFps()
    {
        GameObject.Find("GameLoader").GetComponent<DebugGUI>().HideFps();
    }
}
