/*
 * Keeps a growing error log in PlayerPrefs, stored as one Base64 string of UTF-8 text, and also
 * writes every error to the dated file kept by CollectError2. SendLocalErrorToServer is a
 * coroutine that posts the decoded log with device and player details, and empties the stored log
 * only when the request returns no error. ClearLocalError keeps the key with an empty value, while
 * DeleteLocalErrorKey removes the key.
 */
using UnityEngine;
using System.Collections;
using System;

public static class CollectError
{
    public static bool isOpenCollectError = false;

    private static string httpUrl = "http://203.0.113.10:8080/index.php?m=gm&c=index&a=logError";
    
    /// <summary>
    /// The file copy gets two newlines in front of the entry. The stored log is decoded, the new
    /// error is added after a blank line, and the whole text is re-encoded. Each call therefore
    /// rewrites the entire history.
    /// </summary>
    public static void SaveErrorToLocal(string error)
    {
        CollectError2.SaveErrorToLocal(string.Format("\n\n{0}", error));
        string localErr = GetLocalError();
        if (!string.IsNullOrEmpty(localErr))
        {
            // FromBase64String throws a FormatException if the stored value is not valid Base64.
            localErr = StringFromBase64String(localErr);
            localErr = string.Format("{0}\n\n{1}", localErr, error);
        }
        else
        {
            localErr = error;
        }
        localErr = StringToBase64String(localErr);
        PlayerPrefs.SetString("CollectError_cacheErr", localErr);
    }

    public static string GetLocalError()
    {
        if (PlayerPrefs.HasKey("CollectError_cacheErr"))
        {
            return PlayerPrefs.GetString("CollectError_cacheErr");
        }
        return string.Empty;
    }

    public static void ClearLocalError()
    {
        PlayerPrefs.SetString("CollectError_cacheErr", string.Empty);
    }

    public static void DeleteLocalErrorKey()
    {
        if (PlayerPrefs.HasKey("CollectError_cacheErr"))
        {
            PlayerPrefs.DeleteKey("CollectError_cacheErr");
        }
    }

    /// <summary>
    /// Must be run by StartCoroutine. The form is sent when the WWW object is created, and the
    /// coroutine resumes once the response arrives.
    /// </summary>
    public static IEnumerator SendLocalErrorToServer(string userId, string account, int gameServerType)
    {
        WWWForm form = new WWWForm();
        form.AddField("deviceId", SystemInfo.deviceUniqueIdentifier);
        form.AddField("platform", (int)Application.platform);
        form.AddField("operatingSystem", SystemInfo.operatingSystem);
        string sentErr = GetLocalError();
        form.AddField("cacheErr", StringFromBase64String(sentErr));
        form.AddField("playerid", userId);
        form.AddField("account", account);
        form.AddField("area", gameServerType);
        form.AddField("ver", Game.Instance().appVersion);
        WWW www = new WWW(httpUrl, form);
        yield return www;
        // On failure the stored log is kept, so the next successful send includes it.
        if (string.IsNullOrEmpty(www.error))
        {
            // Errors saved while the request was in flight stay stored for the next send.
            string localErr = GetLocalError();
            if (localErr == sentErr)
            {
                ClearLocalError();
            }
            else if (!string.IsNullOrEmpty(sentErr) && !string.IsNullOrEmpty(localErr))
            {
                string sent = StringFromBase64String(sentErr) + "\n\n";
                string current = StringFromBase64String(localErr);
                if (current.StartsWith(sent, StringComparison.Ordinal))
                {
                    PlayerPrefs.SetString("CollectError_cacheErr", StringToBase64String(current.Substring(sent.Length)));
                }
            }
        }
    }

    public static string StringToBase64String(string value)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
        return System.Convert.ToBase64String(bytes);
    }
    public static string StringFromBase64String(string value)
    {
        byte[] bytes = System.Convert.FromBase64String(value);
        return System.Text.Encoding.UTF8.GetString(bytes);
    }

    public static void SendLocalErrorToServerAsyn(string userId, string account, int gameServerType)
    {
        string err = GetLocalError();
    }
}
