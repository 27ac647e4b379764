// Stands in for the company SDK's utility classes (BX*Util, BXSDKTools, BXSDKConst, BXJoystick, BXHttpUtils); they do the real work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BestHTTP;
using UnityEngine;

public static class BXExcelUtil
{
    public static T DeserializeClass<T>(byte[] bytes)
    {
        using (MemoryStream stream = new MemoryStream(bytes))
            return ProtoBuf.Serializer.Deserialize<T>(stream);
    }
}

public static class BXRandomUtil
{
    // max is excluded.
    public static int Range(int min, int max)
    {
        return System.Random.Shared.Next(min, max);
    }

    public static float Range(float min, float max)
    {
        return min + (float)System.Random.Shared.NextDouble() * (max - min);
    }
}

public static class BXDateUtil
{
    const string LAST_DAY_KEY = "BXDateUtil.lastDay";

    internal static string Today
    {
        get { return DateTime.Today.ToString("yyyy-MM-dd"); }
    }

    public static long CurrentMs()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public static long ConvertDateTimeToLong(DateTime time)
    {
        return new DateTimeOffset(time).ToUnixTimeMilliseconds();
    }

    // Whether the previous call fell on today too; the day is kept in PlayerPrefs.
    public static bool IsSameDay()
    {
        string today = Today;
        bool same = PlayerPrefs.GetString(LAST_DAY_KEY) == today;
        PlayerPrefs.SetString(LAST_DAY_KEY, today);
        return same;
    }
}

public static class BXMD5Util
{
    public static string GetMD5(string text, bool upper)
    {
        string hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        return upper ? hex : hex.ToLowerInvariant();
    }
}

public static class BXBase64Util
{
    public static string Base64Encode(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
    }

    public static string Base64Decode(string text)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(text));
    }
}

public static class BXMonoUtil
{
    public static T GetOrAddComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component != null ? component : go.AddComponent<T>();
    }

    public static T GetOrAddComponent<T>(Component owner) where T : Component
    {
        return GetOrAddComponent<T>(owner.gameObject);
    }
}

public static class BXDebugUtil
{
    static readonly Dictionary<int, DateTime> _starts = new Dictionary<int, DateTime>();

    public static void StartCacheTime(int id = 0)
    {
        _starts[id] = DateTime.Now;
    }

    public static void EndCacheTime(string desc, int id = 0)
    {
        Debug.Log(desc + ": " + (int)(DateTime.Now - _starts[id]).TotalMilliseconds + "ms");
    }
}

public static class BXSDKLogUtil
{
    public static void DebugLog(string text)
    {
        Debug.Log("[BXSDK] " + text);
    }
}

public static class BXSDKTools
{
    public static void AddObserver(object observer, NotificationCenter.NotificationHandler handler, string name)
    {
        NotificationCenter.DefaultCenter().AddObserver(observer, handler, name);
    }

    public static string GetDicString(Dictionary<string, string> dic, string key)
    {
        string value;
        return dic.TryGetValue(key, out value) ? value : "";
    }

    // No client key exists here, so the text is handed on as it is.
    public static string DecodeClientECB(string text)
    {
        return text;
    }
}

public static class BXSDKConst
{
    public const string LOCAL_STREAMING_PATH_ROOT = "file://";
}

// No joystick is attached here.
public static class BXJoystick
{
    public static bool GetButtonDown(int button, int joystick)
    {
        return false;
    }
}

public class BXHttpUtils
{
    static readonly BXHttpUtils _instance = new BXHttpUtils();

    public static BXHttpUtils getInstance()
    {
        return _instance;
    }

    // url ends with '?'; the fields are appended as a query string.
    public void UrlGet(string url, Hashtable fields, OnRequestFinishedDelegate callback)
    {
        StringBuilder query = new StringBuilder(url);
        foreach (DictionaryEntry field in fields)
            query.Append(query[query.Length - 1] == '?' ? "" : "&").Append(field.Key).Append('=').Append(Uri.EscapeDataString(field.Value.ToString()));
        new HTTPRequest(new Uri(query.ToString()), callback).Send();
    }
}
