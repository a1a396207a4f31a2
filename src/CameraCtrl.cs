/*
 * Moves this object toward a point offset from a member position, eases its Euler angles toward
 * set values, and briefly jitters the main camera's viewport to shake it. It also manages a scene
 * shadow projector that can be detached from this object or reparented to it. When follow is on,
 * Update eases the projector back to the local pose captured in Awake and snaps it there once it
 * is close. Switching between the projector and the camera's own shadows selects URP renderer
 * index 0 with post-processing off, or index 1 with it on. Callers set the member position and
 * offsets, and Update does the movement every frame.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class CameraCtrl : MonoBehaviour
{
    public GameObject member;
    public GameObject shadowObjects;
    public GameObject sceneShadowProjector;

    /// <summary>
    /// Local rotation of the scene shadow projector captured in Awake; Update and
    /// InitSceneShadowProjector restore it.
    /// </summary>
    Quaternion memberStartMoveProjectorRot;

    Vector3 memberStartMoveProjectorPos = Vector3.zero;

    /// <summary>
    /// True while Update is easing the projector back to its captured local pose; cleared once it
    /// gets within 0.1 units.
    /// </summary>
    bool isProjectorFollow;

    public GameObject hardShadowProjector;

    Vector3 memberPos = Vector3.zero;

    /// <summary>
    /// Added to memberPos to get the camera target; with the defaults the camera sits 13 up and 15
    /// back on z.
    /// </summary>
    float offsetX = 0F; // 0
    float offsetY = 13F;
    float offsetZ = -15F; // -15

    /// <summary>
    /// Target Euler angles the camera eases toward; 40 on x tilts it downward.
    /// </summary>
    float rotOffsetX = 40F; // 40
    float rotOffsetY = 0F;
    float rotOffsetZ = 0F; // 0

    float cameraSpeed = 1.0F; // 1

    /// <summary>
    /// Lerp rate used both for camera following and for the projector's return, multiplied by
    /// deltaTime each frame.
    /// </summary>
    private float camera_speed = 4;

    /// <summary>
    /// Static, so every CameraCtrl instance reads and clears the same shake flag.
    /// </summary>
    public static bool isshakeCamera = false;
    /// <summary>
    /// Remaining shake duration in seconds, reset to 0.2 when a shake ends.
    /// </summary>
    private float shakeTime = 0.2f;
    private float fps = 20f;//帧率
    /// <summary>
    /// Largest viewport offset per shake step, in viewport units (fractions of the screen).
    /// </summary>
    private float shakeDelta = 0.01f;

    /// <summary>
    /// Time since the last shake step; at 20 fps a new viewport offset is picked every 0.05 s.
    /// </summary>
    private float frameTime = 0;

    Camera cam;
    AudioSource backgroundAudioSource;

    void Awake()
    {
        //这篇主要实现动态获取主摄像机上的AudioSource
        cam = Camera.main;
        // Searches the main camera's object and its children, and adds an AudioSource only when
        // none is found.
        backgroundAudioSource = cam.gameObject.GetComponentInChildren<AudioSource>();
        if (backgroundAudioSource == null)
        {
            // 如果摄像机上面没有音频组件，我们就自动添加一个
            backgroundAudioSource = cam.gameObject.AddComponent<AudioSource>();
        }

        // 记录投影位置
        memberStartMoveProjectorPos = sceneShadowProjector.transform.localPosition;
        // Captured in Awake, so the projector must already be assigned before this runs.
        memberStartMoveProjectorRot = sceneShadowProjector.transform.localRotation;
    }

    public void InitSceneShadowProjector()
    {
        // 设置场景投影仪的父对象为当前游戏对象
        sceneShadowProjector.transform.parent = gameObject.transform;
        // 将场景投影仪的本地位置设置为指定的位置
        sceneShadowProjector.transform.localPosition = memberStartMoveProjectorPos;
        // 将场景投影仪的本地旋转设置为指定的旋转
        sceneShadowProjector.transform.localRotation = memberStartMoveProjectorRot;

    }

    /// <summary>
    /// While follow is on, returns true and leaves the parent untouched; otherwise detaches the
    /// projector so it stays put in world space, and returns false.
    /// </summary>
    public bool StopSceneShadowProjectorFollow()
    {
        // 如果 isProjectorFollow 为 true，则直接返回 isProjectorFollow 当前的值
        if (isProjectorFollow)
        {
            return isProjectorFollow;
        }

        // 将场景投影仪的父对象设置为空，停止跟随
        sceneShadowProjector.transform.parent = null;
        // 将 isProjectorFollow 设置为 false
        isProjectorFollow = false;

        // 返回 isProjectorFollow 的当前值
        return isProjectorFollow;
    }

    /// <summary>
    /// Reparents without resetting the local pose, so Update eases the projector from wherever it
    /// now sits relative to this object.
    /// </summary>
    public bool SceneShadowProjectorFollow()
    {
        // 将 isProjectorFollow 设置为 true
        isProjectorFollow = true;
        // 将场景投影仪的父对象设置为当前游戏对象
        sceneShadowProjector.transform.parent = gameObject.transform;
        // 返回 isProjectorFollow 的当前值
        return isProjectorFollow;
    }

    public void OpenShadowProjector()
    {
        // Unity's bool conversion on objects skips a null or destroyed projector.
        if (sceneShadowProjector)
        {
            sceneShadowProjector.SetActive(true);
            // Only the local position is reset; rotation is left as it is.
            sceneShadowProjector.transform.localPosition = memberStartMoveProjectorPos;
        }
        if (hardShadowProjector)
        {
            hardShadowProjector.SetActive(false);
        }
        // The index selects from the URP asset's renderer list: this mode uses 0, and
        // CloseShadowProjector uses 1.
        cam.GetUniversalAdditionalCameraData().SetRenderer(0);
        cam.GetUniversalAdditionalCameraData().renderPostProcessing = false; // 关闭后效果
    }

    public void CloseShadowProjector()
    {
        if (sceneShadowProjector)
        {
            sceneShadowProjector.SetActive(false);
        }
        if (hardShadowProjector)
        {
            hardShadowProjector.SetActive(false);
        }
        cam.GetUniversalAdditionalCameraData().SetRenderer(1);
        cam.GetUniversalAdditionalCameraData().renderPostProcessing = true; // 开启后效果

    }

    public GameObject GetShadowObjectList()
    {
        if (shadowObjects == null)
        {
            // Looked up by name only while the field is empty, then cached; stays null if no such
            // object exists in the scene.
            shadowObjects = GameObject.Find("ShadowProjectorObjects");
            return shadowObjects;
        }
        else
        {
            return shadowObjects;
        }
    }

    public AudioSource GetBackgroundAS()
    {
        if (backgroundAudioSource == null)
        {
            return null;
        }
        else
        {
            return backgroundAudioSource;
        }
    }

    /// <summary>
    /// Update does no following until this is a non-zero vector, so a member exactly at the origin
    /// counts as unset.
    /// </summary>
    public void SetCameraMemberPos(Vector3 memberPos)
    {
        this.memberPos = memberPos;
    }

    /// <summary>
    /// Jumps straight to the target, whereas UpdatePosition eases toward it.
    /// </summary>
    public void SetCameraInitPos()
    {
        gameObject.transform.position = VectorHelper.ToVector3(memberPos.x + offsetX, memberPos.y + offsetY, memberPos.z + offsetZ);
    }

    public void OpenShadow()
    {
        if (cam != null)
            cam.GetUniversalAdditionalCameraData().renderShadows = true;
    }

    public void CloseShadow()
    {
        if (cam != null)
            cam.GetUniversalAdditionalCameraData().renderShadows = false;
    }

    void Update()
    {
        if (isshakeCamera)
        {
            shakeTime -= Time.deltaTime;
            if (shakeTime <= 0)
            {
                // Ending restores the full-screen viewport and resets both timers, so the next
                // ShakeCamera starts a fresh 0.2 s shake.
                cam.rect = new Rect(0f, 0f, 1f, 1f);
                shakeTime = 0.2f;
                frameTime = 0;
                isshakeCamera = false;
            }
            else
            {
                frameTime += Time.deltaTime;
                if (frameTime >= 1 / fps)
                {
                    frameTime = 0;
                    // Only the viewport origin moves, by up to 0.01 in x and y; width and height
                    // stay at 1.
                    cam.rect = new Rect(Random.Range(-shakeDelta, shakeDelta), Random.Range(-shakeDelta, shakeDelta), 1f, 1f);
                }
            }
        }

        // Near clip and field of view are reapplied every frame while following, overriding values
        // set elsewhere.
        if (memberPos != Vector3.zero)
        {
            cam.nearClipPlane = 8.9f;
            cam.fieldOfView = 60;
            UpdatePosition();
        }

        if (isProjectorFollow)
        {
            // 大概已经追赶成功
            if ((sceneShadowProjector.transform.localPosition - memberStartMoveProjectorPos).magnitude < 0.1f)
            {
                isProjectorFollow = false;
                sceneShadowProjector.transform.localPosition = memberStartMoveProjectorPos;
                sceneShadowProjector.transform.localRotation = memberStartMoveProjectorRot;
                return;
            }

            // Exponential approach, as for the camera: at 60 fps and speed 4, about 6.7 percent of
            // the remaining gap closes each frame.
            sceneShadowProjector.transform.localPosition = Vector3.Lerp(sceneShadowProjector.transform.localPosition,
                memberStartMoveProjectorPos, Time.deltaTime * camera_speed);
            sceneShadowProjector.transform.localRotation = Quaternion.Lerp(sceneShadowProjector.transform.localRotation,
                memberStartMoveProjectorRot, Time.deltaTime * camera_speed);
        }
    }

    /// <summary>
    /// The lerp factor is deltaTime * camera_speed (4 by default, about 0.067 at 60 fps), so each frame covers that share of
    /// the remaining gap. Euler angles are lerped per component, so a wrap such as 350 to 40 goes
    /// the long way round.
    /// </summary>
    private void UpdatePosition()
    {
        Vector3 nowPos = gameObject.transform.position;
        Vector3 nowRotate = gameObject.transform.eulerAngles;
        gameObject.transform.position = Vector3.Lerp(nowPos, VectorHelper.ToVector3(memberPos.x + offsetX, memberPos.y + offsetY, memberPos.z + offsetZ),
                Time.deltaTime * camera_speed);
        gameObject.transform.eulerAngles = Vector3.Lerp(nowRotate, VectorHelper.ToVector3(rotOffsetX, rotOffsetY, rotOffsetZ),
                Time.deltaTime * camera_speed);
    }

    /// <summary>
    /// Takes effect gradually through UpdatePosition on later frames, or at once via
    /// SetCameraInitPos.
    /// </summary>
    public void SetCameraOffset(float offsetX, float offsetY, float offsetZ)
    {
        this.offsetX = offsetX;
        this.offsetY = offsetY;
        this.offsetZ = offsetZ;
    }

    /// <summary>
    /// While a member position is set, UpdatePosition overwrites this on the next frame.
    /// </summary>
    public void SetCameraPos(float x, float y, float z)
    {
        gameObject.transform.position = VectorHelper.ToVector3(x, y, z);
    }

    public void SetCameraEulerAngles(float offsetX, float offsetY, float offsetZ)
    {
        this.rotOffsetX = offsetX;
        this.rotOffsetY = offsetY;
        this.rotOffsetZ = offsetZ;
    }

    public Camera GetCamera()
    {
        return cam;
    }

    /// <summary>
    /// If speed times deltaTime exceeds 1, Lerp clamps the factor and movement snaps straight to
    /// the target.
    /// </summary>
    public void SetCameraSpeed(float speed)
    {
        camera_speed = speed;
    }

    /// <summary>
    /// Calling again mid-shake doesn't extend it, because shakeTime is only reset when a shake
    /// ends.
    /// </summary>
    public void ShakeCamera()
    {
        isshakeCamera = true;
    }
}
