using UnityEngine;

/// <summary>
/// 调试信息: on the "GameLoader" object. Counts frames all the time and, while shown, draws the
/// frames per second of the last half second in the top-left corner.
/// </summary>
public class DebugGUI : MonoBehaviour
{
    private const float updateInterval = 0.5f;

    private bool showFps = false;
    private int frames;
    private float timeLeft;
    private float fps;

    public void ShowFps()
    {
        showFps = true;
    }

    public void HideFps()
    {
        showFps = false;
    }

    void Update()
    {
        frames++;
        timeLeft += Time.deltaTime;
        if (timeLeft >= updateInterval)
        {
            fps = frames / timeLeft;
            frames = 0;
            timeLeft = 0f;
        }
    }

    void OnGUI()
    {
        if (!showFps)
        {
            return;
        }
        GUI.Label(new Rect(10, 10, 200, 30), string.Format("FPS: {0:F1}", fps));
    }
}
