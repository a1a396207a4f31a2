/*
 * Saves and loads text under DefInfo.SAVE_URL, one .json file per name inside a named folder,
 * creating the folder when it does not exist.
 */
using System;
using System.IO;

public partial class GameSaveManager : Singleton<GameSaveManager>
{
    public bool SaveGame(string fileName, string folder, string content)
    {
        try
        {
            string folderPath = CUtil.CombineString(DefInfo.SAVE_URL, folder);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            // The stored name is fileName passed through CUtil.GetFilenameNotSuffix with ".json"
            // appended; WriteAllText replaces any existing file.
            string filePath = CUtil.CombineString(folderPath, CUtil.GetFilenameNotSuffix(fileName), ".json");
            File.WriteAllText(filePath, content);
        }
        catch (Exception e)
        {
            // Any I/O failure is written to the console and reported as false instead of
            // propagating.
            Console.WriteLine("SaveGame Error :" + e.ToString());
            return false;
        }
        return true;
    }

    public string LoadGame(string fileName, string folder)
    {
        string localData = "";
        try
        {
            string folderPath = CUtil.CombineString(DefInfo.SAVE_URL, folder);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            string filePath = CUtil.CombineString(folderPath, CUtil.GetFilenameNotSuffix(fileName), ".json");
            localData = File.ReadAllText(filePath);
        }
        catch (Exception e)
        {
            Console.WriteLine("LoadGame error:" + e.ToString());
            // A missing file or read error returns the empty string, the same result as an empty
            // save.
            return localData;
        }
        return localData;
    }
}
