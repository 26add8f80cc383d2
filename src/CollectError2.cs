/*
 * Saves error text to a plain-text file whose name begins with the current year, month and day, so
 * each day writes to a new file. Errors can be appended, read back as one string, posted to the
 * server, or deleted. The path is recalculated on every access, so each operation touches only
 * today's file.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public static class CollectError2
{
    public static bool isOpenCollectError = false;

    private static string httpUrl = "http://203.0.113.10:8080/index.php?m=gm&c=index&a=logError";

    private const string errorFileName = "collectError.txt";
    public static string ErrorFileNamePath
    {
        get
        {
            string path = string.Empty;
            string dateDir = string.Format("{0}_{1}_{2}_", System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
            // Windows player and editor builds write under Application.dataPath. All other
            // platforms write under Application.persistentDataPath.
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
                path = string.Format("{0}//{1}{2}", Application.dataPath, dateDir, errorFileName);
            }
            else
            {
                path = string.Format("{0}//{1}{2}", Application.persistentDataPath, dateDir, errorFileName);
            }
            return path;
        }
    }

    /// <summary>
    /// Creates the file on first use and appends afterwards. Each error ends with a line break.
    /// </summary>
    public static void SaveErrorToLocal(string error)
    {
        FileInfo errorFile = new FileInfo(ErrorFileNamePath);
        StreamWriter sw;
        if (!errorFile.Exists)
        {
            sw = errorFile.CreateText();
        }
        else
        {
            sw = errorFile.AppendText();
        }

        sw.WriteLine(error);
        sw.Close();
        sw.Dispose();
    }

    public static void DeleteFile()
    {
        File.Delete(ErrorFileNamePath);
    }

    /// <summary>
    /// Returns an empty string if the file cannot be opened, for example when nothing has been
    /// saved today. Lines are joined with no separator, so line breaks are lost.
    /// </summary>
    public static string GetLocalError()
    {
        string result = string.Empty;
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(ErrorFileNamePath);
        }
        catch (Exception)
        {
            return string.Empty;
        }

        string line;
        while ((line = sr.ReadLine()) != null)
        {
            result = string.Format("{0}{1}", result, line);
        }
        sr.Close();
        sr.Dispose();
        return result;
    }

    /// <summary>
    /// Posts the caller's errorInfos rather than reading the file. The file of the day the request
    /// went out is deleted only when the request returns no error and nothing was appended to it
    /// meanwhile.
    /// </summary>
    public static IEnumerator SendLocalErrorToServer(string userId, string account, int gameServerType, string errorInfos)
    {
        WWWForm form = new WWWForm();
        form.AddField("deviceId", SystemInfo.deviceUniqueIdentifier);
        form.AddField("platform", (int)Application.platform);
        form.AddField("operatingSystem", SystemInfo.operatingSystem);
        form.AddField("cacheErr", errorInfos);
        form.AddField("playerid", userId);
        form.AddField("account", account);
        form.AddField("area", gameServerType);
        string path = ErrorFileNamePath;
        long sentLength = File.Exists(path) ? new FileInfo(path).Length : -1;
        WWW www = new WWW(httpUrl, form);
        yield return www;
        if (string.IsNullOrEmpty(www.error) && File.Exists(path) && new FileInfo(path).Length == sentLength)
        {
            File.Delete(path);
        }
    }

    public static void SendLocalErrorToServerAsyn(string userId, string account, int gameServerType)
    {
        string err = GetLocalError();
    }

}
