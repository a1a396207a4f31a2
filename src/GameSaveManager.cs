using System;
using System.IO;
using UnityEngine;

public class GameSaveManager : Singleton<GameSaveManager>
{
    /// <summary>
    /// Returns true only when the file was written. It returns false when no platform path applies
    /// or when an exception was caught and logged.
    /// </summary>
    public bool SaveGame(string str, string path, string saveName)
    {
        try
        {
            string finalPath = null;
            if (Define.IsWinPc || Define.IsEditorMode)
            {
                finalPath = Path.Combine(PathHelper.DataPath, path);
            }
            else if (Define.IsAsync)
            {
                // On the async branch, "../" is stripped so the path stays under the hotfix
                // resource directory. For example, "../save" becomes "save".
                finalPath = Path.Combine(PathHelper.AppHotfixResPath, path.Replace("../", ""));
            }

            if (finalPath != null)
            {
                // path is treated as a directory and created if needed. saveName is the file name
                // inside it.
                if (!Directory.Exists(finalPath))
                    Directory.CreateDirectory(finalPath);
                File.WriteAllText(Path.Combine(finalPath, saveName), str);
                return true;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
        return false;
    }

    public string LoadGame(string path, string saveName)
    {
        try
        {
            string finalPath = null;
            if (Define.IsWinPc || Define.IsEditorMode)
            {
                finalPath = Path.Combine(PathHelper.DataPath, path);
            }
            else if (Define.IsAsync)
            {
                finalPath = Path.Combine(PathHelper.AppHotfixResPath, path.Replace("../", ""));
            }
            // When neither platform branch applies, finalPath stays null and Path.Combine throws.
            // The catch then returns "{}".
            string fullPath = Path.Combine(finalPath, saveName);
            if (!File.Exists(fullPath))
            {
                // A missing file reads as an empty JSON object, so callers can always parse the
                // result.
                return "{}";
            }
            return File.ReadAllText(fullPath);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }

        return "{}";
    }
}
