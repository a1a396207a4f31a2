/*
 * Sends error, exception and assert log messages to GrowingManager.ClientError, tagged with the
 * active scene name. Nothing is reported until Init subscribes to Application.logMessageReceived.
 * Other log types are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 将日志上报到服务器
/// </summary>
public class LogErrorCatch : Singleton<LogErrorCatch>
{
    public override void Init()
    {
        base.Init();
        Application.logMessageReceived += OnLogCallBack;
    }

    private void OnLogCallBack(string condition, string stackTrace, LogType type)
    {
        string logText = string.Empty;
        if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
        {
            // When Unity passes no stack trace, the current Environment.StackTrace is used
            // instead, followed by a trailing asterisk.
            logText = string.IsNullOrEmpty(stackTrace)
                ? string.Format("{0}：{1}*{2}*", type, condition, System.Environment.StackTrace)
                : string.Format("{0}：{1}*{2}", type, condition, stackTrace);

            // The text is cut to 200 characters before line breaks become "*" and tabs become
            // spaces, so the report is a single line.
            var newLogText = logText.Length > 200 ? logText.Substring(0, 200) : logText;
            APP.GrowingManager.ClientError(SceneManager.GetActiveScene().name,
                newLogText.Replace("\r\n", "*").Replace("\n", "*").Replace("\t", " "));
        }
    }
}
