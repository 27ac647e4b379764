/*
 * Forwards ad requests (banners, interstitials, plain and reward videos, native ads) to a native
 * ad plugin. It serializes their parameters to JSON with LitJson and sends them through
 * BXSDKManager.NotifySdkUnified to the first plugin name that BXGameConfigManager reports as
 * present. One shared instance is built when the class is first used, and its constructor
 * subscribes to notification "23001". When that arrives, the pending video callback receives the
 * result and is cleared. A list of banner parameter records works as a stack, so callers can push
 * new banner settings and pop back to the previous ones.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
/// <summary>
/// Serialized whole by CreateBanner, so these public field names, heigh and show included, become
/// the JSON keys the plugin receives.
/// </summary>
public class BannerParams
{
    public string id;
    public string location;
    public string width;
    public string heigh;
    /// <summary>
    /// Not set by the constructor; it stays false unless CacheBannerParam fills it.
    /// </summary>
    public bool show;
    public BannerParams(string id, string location, string width, string heigh)
    {
        this.id = id;
        this.location = location;
        this.width = width;
        this.heigh = heigh;
    }
}
public class TeldanexAdManagr
{
    public static bool customNotAd = false;
    public static string OL_AD_OPEN = "TELDANEX_AD_OPEN";

    /// <summary>
    /// Created eagerly by the static initializer together with the private constructor, so the
    /// "23001" subscription is made once per process.
    /// </summary>
    static TeldanexAdManagr instance = new TeldanexAdManagr();
    public static TeldanexAdManagr GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Used as a stack: CacheBannerParam pushes onto the end and RemoveCurBannerCanche pops from
    /// it.
    /// </summary>
    List<BannerParams> _lastBannerParam = new List<BannerParams>();

    /// <summary>
    /// Holds a single pending result handler; a second ShowVideoAd or ShowRewardVideo before the
    /// result arrives replaces the first, which is then never called.
    /// </summary>
    Action<int, string> callback;
    TeldanexAdManagr()
    {
        BXSDKTools.AddObserver(this, NotifAdShowResult, "23001");
    }

    /// <summary>
    /// These switches always return true, so the guards that test them never skip a call.
    /// </summary>
    public static bool IsUseBanner()
    {
        return true;
    }
    //开关AD
    public static bool IsTeldanexAwardAD()
    {
        return true;
    }
    public static bool IsTeldanexInterstitial()
    {
        return true;
    }

    public void CreateBanner(BannerParams param)
    {
        if (!IsUseBanner()) return;
        CallAndroidMethod("createBanner", JsonMapper.ToJson(param));
    }
    /// <summary>
    /// Only records the settings and returns them; nothing is sent until the caller passes the
    /// result to CreateBanner.
    /// </summary>
    public BannerParams CacheBannerParam(bool isShow, string id, string location, string width, string heigh)
    {
        BannerParams param = new BannerParams(id, location, width, heigh);
        param.show = isShow;
        _lastBannerParam.Add(param);
        return param;
    }
    /// <summary>
    /// Pops the top record and returns the one beneath it. For example, with [A, B] cached it
    /// leaves [A] and returns A; a second call leaves [] and returns null, as does a call on an
    /// empty list.
    /// </summary>
    public BannerParams RemoveCurBannerCanche()
    {
        if (_lastBannerParam.Count == 0)
            return null;
        _lastBannerParam.RemoveAt(_lastBannerParam.Count - 1);
        if (_lastBannerParam.Count == 0)
            return null;
        return _lastBannerParam[_lastBannerParam.Count - 1];
    }

    public int GetCancheCount()
    {
        return _lastBannerParam.Count;
    }

    /// <summary>
    /// Unlike the other banner calls, this one is not gated by IsUseBanner and leaves the cached
    /// records untouched.
    /// </summary>
    public void RemoveBanner()
    {
        CallAndroidMethod("removeBanner");
    }
    public void SetBannerVisiable(bool visiable)
    {
        if (!IsUseBanner())
            return;
        if (visiable)
        {
            CallAndroidMethod("showBanner");
        }
        else {
            CallAndroidMethod("hideBanner");
        }
    }
    public void ShowNativeAd(string id) {
        CallAndroidMethod("showNativeAd");
    }
    public void HideNativeAd(string id) {
        CallAndroidMethod("hideNativeAd");
    }
    /// <summary>
    /// Wrapping the id in an object makes the JSON carry it under the key id rather than as a bare
    /// string.
    /// </summary>
    private class InterstitialParams
    {
        public string id;
        public InterstitialParams(string id)
        {
            this.id = id;
        }
    }

    private class VideoParams
    {
        public string id;
        public VideoParams(string id)
        {
            this.id = id;
        }
    }
    public void ShowInterstitialAd(string id)
    {
        if (!IsTeldanexInterstitial())
            return;
        InterstitialParams param = new InterstitialParams(id);
        CallAndroidMethod("showInsertionAd", JsonMapper.ToJson(param));
    }

    /// <summary>
    /// Differs from ShowRewardVideo only in the method name sent; both share the single callback
    /// slot.
    /// </summary>
    public void ShowVideoAd(string id, Action<int, string> callback)
    {
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        CallAndroidMethod("showVideoAd", JsonMapper.ToJson(param));
    }

    public void ShowRewardVideo(string id, Action<int, string> callback)
    {
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        CallAndroidMethod("showRewardVideo", JsonMapper.ToJson(param));
    }
    void CallIosBannerMethod(string methodName, string json = "")
    {
        BXSDKManager.NotifySdkUnified("BUAd", methodName, json);
    }
    /// <summary>
    /// Tests the plugin names in a fixed order and sends only to the first match. If none is
    /// configured the call is dropped silently, and any stored video callback waits for the next
    /// "23001" notification.
    /// </summary>
    void CallAndroidMethod(string methodName, string json = "")
    {
        if (BXGameConfigManager.IsBePlugin("bxTeldanexAd_ij"))
        {
            BXSDKManager.NotifySdkUnified("bxTeldanexAd_ij", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd_Ad"))
        {
            BXSDKManager.NotifySdkUnified("bxTeldanexAd_Ad", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
        {
            BXSDKManager.NotifySdkUnified("bxTeldanexAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxqihooAd"))
        {
            BXSDKManager.NotifySdkUnified("bxqihooAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxOppoAd"))
        {
            BXSDKManager.NotifySdkUnified("bxOppoAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxVivoAd"))
        {
            BXSDKManager.NotifySdkUnified("bxVivoAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bx4399Ad"))
        {
            BXSDKManager.NotifySdkUnified("bx4399Ad", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxToutiaoAd"))
        {
            BXSDKManager.NotifySdkUnified("bxToutiaoAd", methodName, json);
        }
        else if (BXGameConfigManager.IsBePlugin("bxUcAd")) {
            BXSDKManager.NotifySdkUnified("bxUcAd", methodName, json);
        }

    }


    /// <summary>
    /// The bean's type becomes the int result and desc the message. Clearing the callback
    /// afterwards means each request gets at most one answer, and a notification with nothing
    /// pending is ignored.
    /// </summary>
    void NotifAdShowResult(Notification notify)
    {
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = bean.param;

        string handlerName = BXSDKTools.GetDicString(param, "handlerName");
        string desc = BXSDKTools.GetDicString(param, "desc");

        if (callback != null)
        {
            callback(bean.type, desc);
        }
        callback = null;
    }
}
