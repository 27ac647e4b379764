// Stands in for the company SDK's services (login, exit, ad plugin, statistics, game/channel config, online parameters): plain local stand-ins answering from StreamingAssets/bxsdk/settings.json, never the network.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

// StreamingAssets/bxsdk/settings.json: the game's config params, the ad plugins present, the channel's gameId and the online parameters.
public class BXSDKConfig
{
    public string gameId;
    public List<string> plugins;
    public Dictionary<string, string> param;
    public Dictionary<string, string> olParameters;

    static BXSDKConfig _current;

    internal static BXSDKConfig Current
    {
        get
        {
            if (_current == null)
                _current = JsonMapper.ToObject<BXSDKConfig>(File.ReadAllText(Application.streamingAssetsPath + "/bxsdk/settings.json"));
            return _current;
        }
    }
}

// Runs the SDK's answers on the main thread at the next frame, as a callback from the device would come.
static class BXSDKRunner
{
    internal static void Post(Action action)
    {
        Loom.GetInstance();
        Loom.QueueOnMainThread(action);
    }
}

public class BXUserInfo
{
}

public class BXNotifyDataBean
{
    public int type;
    public Dictionary<string, string> param;
}

public static class BXSDK
{
    public static void Login(Action<int, string, BXUserInfo> callback, string version)
    {
        BXSDKLogUtil.DebugLog("login, version " + version);
        callback(1, "", new BXUserInfo());
    }

    public static void RequestOLParameter(Action<int, string> callback)
    {
        callback(1, BXSDKConfig.Current.olParameters.Count + " online parameters");
    }
}

public class BXSDKUserManager
{
    public static BXSDKUserManager Instance { get; } = new BXSDKUserManager();
}

public class BXSDKGlobalManager
{
    public static BXSDKGlobalManager Instance { get; } = new BXSDKGlobalManager();

    public void SdkExit(Action callback)
    {
        callback();
        Application.Quit();
    }
}

public static class BXSDKManager
{
    // The ad plugin: a video or interstitial "plays" to its end and its result (type 1) is posted as "23001" at the next frame; banners and native ads are only logged.
    public static void NotifySdkUnified(string plugin, string methodName, string json)
    {
        BXSDKLogUtil.DebugLog(plugin + "." + methodName + " " + json);
        if (methodName != "showVideoAd" && methodName != "showRewardVideo" && methodName != "showInsertionAd")
            return;
        BXNotifyDataBean bean = new BXNotifyDataBean { type = 1, param = new Dictionary<string, string> { { "handlerName", methodName }, { "desc", "played" } } };
        BXSDKRunner.Post(() => NotificationCenter.DefaultCenter().PostNotification("23001", bean));
    }
}

public class BXStatisticsManage
{
    public static BXStatisticsManage Instance { get; } = new BXStatisticsManage();

    public void Event(string eventId, string label = "")
    {
        Debug.Log("[BXStatistics] " + eventId + " " + label);
    }

    public void ProfileSignIn(string userId, string channel)
    {
        Debug.Log("[BXStatistics] sign in " + userId + " " + channel);
    }
}

public static class BXGameConfigManager
{
    public static BXSDKConfig Config
    {
        get { return BXSDKConfig.Current; }
    }

    public static bool IsBePlugin(string plugin)
    {
        return BXSDKConfig.Current.plugins.Contains(plugin);
    }
}

public static class BXChannelManager
{
    public static BXSDKConfig Config
    {
        get { return BXSDKConfig.Current; }
    }
}

public class TeldanexOLParameter : MonoBehaviour
{
    public void GetOlParameter(Action<int, string> callBack)
    {
        BXSDK.RequestOLParameter(callBack);
    }

    // 0 for a parameter the settings don't hold.
    public int GetIntParameter(string key)
    {
        int value;
        int.TryParse(GetStringParameter(key), out value);
        return value;
    }

    public string GetStringParameter(string key)
    {
        return BXSDKTools.GetDicString(BXSDKConfig.Current.olParameters, key);
    }
}
