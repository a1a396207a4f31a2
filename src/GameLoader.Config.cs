/*
 * Reads configuration text from under DefInfo.CONFIG_URL: one whole file as a string, or the names
 * of the files in one directory.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class GameLoader : Singleton<GameLoader>
{
    public ConfigManager ConfigManager = new ConfigManager();

    public string LoadFileString(string fileName)
    {
        string filePath = DefInfo.CONFIG_URL + fileName;
        // 检查文件是否存在
        if (!File.Exists(filePath))
        {
            Debug.Log($"Load {fileName}.excel Error:File not exist at {filePath}.");
            // A missing file is logged and yields an empty string, so an empty file and a missing
            // one look the same to the caller.
            return "";
        }
		using (StreamReader reader = new StreamReader(filePath))
		{
			return reader.ReadToEnd();
		}
    }

    public List<string> LoadFilesString(string dirName)
    {
        List<string> outStringList = new List<string>();
        string curUrl = DefInfo.CONFIG_URL + dirName;
        // Directory.GetFiles lists only the top level and throws when the directory does not
        // exist.
        string[] curFiles = Directory.GetFiles(curUrl);
		int index = 0;
		while (true)
		{
			if (index >= curFiles.Length)
			{
				break;
			}
			string filtString = CUtil.GetFileName(curFiles[index]);
			outStringList.Add(filtString);
			index++;
		}
        return outStringList;
    }
}
