/*
 * Returns Unity's StreamingAssets folder, or a file name joined onto it with the platform's path
 * separator.
 */
using System.IO;
using UnityEngine;
public static class ApplicationPath
{
    public static string StreamingAssetsPath()
    {
        return Application.streamingAssetsPath;
    }
    public  static string StreamingAssetsFilePath(string fileName)
    {
        return Path.Combine(Application.streamingAssetsPath,fileName);
    }
}
