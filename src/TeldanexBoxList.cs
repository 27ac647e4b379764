/*
 * Fetches a list of promoted games from a remote box service and reports store jumps to a
 * statistics endpoint. Each request object is serialized to JSON, Base64-encoded and signed with
 * the MD5 of that content plus teldanexKey. Only content and sign go into the table handed to
 * BXHttpUtils.UrlGet. Connect stores a callback, and OnRequestFinished decodes the Base64 JSON
 * reply into resp before reporting 1. GetMoreGameListData later reads the icon array from resp.
 */
using BestHTTP;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine;
//广告盒子数据
public class TeldanexBoxList : MonoBehaviour
{
    public const string teldanexUrl = "https://boxapi.example/advert/advertios?";
    /// <summary>
    /// Used only inside the MD5 input for sign; it is never added to the request table itself.
    /// </summary>
    public const string teldanexKey = "YOUR_SIGN_KEY";

    /// <summary>
    /// One pending handler; a later Connect replaces it before the earlier reply arrives.
    /// </summary>
    Action<int> callback;
    const string sendUrl = "https://boxapi.example/advert/statistical?";
    void Start()
    {
    }
    //通知服务器 跳的是AppStore
    public void SendJumpAppstoreMessage(string jumpUrl)
    {
        // The request carries the MD5 of jumpUrl in appkey, not the URL itself. The reply is only
        // decoded and logged, and no callback is involved.
        AppstoreRequest req = new AppstoreRequest()
        {
            appId = BXChannelManager.Config.gameId,
            appkey = BXMD5Util.GetMD5(jumpUrl, false)
        };
        var hash = req.GetContent(teldanexKey);
        BXHttpUtils.getInstance().UrlGet(sendUrl, hash, (request, response) => {
            if (request != null && response != null)
            {
                if (request.Exception == null && !string.IsNullOrEmpty(response.DataAsText))
                {
                    Debug.Log(BXBase64Util.Base64Decode(response.DataAsText));
                }
            }
        });
    }
    //连接盒子接口
    public void Connect(Action<int> callback)
    {
        Debug.Log("==================connect====================");
        TeldanexBoxListReq req = new TeldanexBoxListReq();
        req.appId = BXChannelManager.Config.gameId;
        this.callback = callback;
        var hash = req.GetContent(teldanexKey);
        BXHttpUtils.getInstance().UrlGet(teldanexUrl, hash, OnRequestFinished);
    }
    public void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        if (request != null && response != null)
        {
            // Success means no transport exception and a non-empty body that decodes to a reply
            // with adverts; an error reply or a body that is not Base64 JSON reaches callback(0).
            if (request.Exception == null && !string.IsNullOrEmpty(response.DataAsText))
            {
                //解码
                TeldanexBoxListResp reply = null;
                // Decode or mapping exceptions are swallowed, leaving reply null so the check
                // below reports 0.
                try
                {
                    reply = JsonMapper.ToObject<TeldanexBoxListResp>(BXBase64Util.Base64Decode(response.DataAsText));
                }
                catch (Exception)
                {
                }
                if (reply == null || reply.adverts == null)
                {
                    callback(0);
                    return;
                }
                // The reply's code is copied but not checked; any reply with adverts counts as
                // success.
                resp.code = reply.code;
                resp.adverts = reply.adverts;
                // 1 signals data is ready; 0 covers transport errors, empty bodies and bad replies alike.
                callback(1);
            }
            else
            {
                callback(0); //失败了
            }
        }
        else
        {
            callback(0);  //失败了
        }
    }

    //获取更多游戏的盒子数据
    public List<TeldanexBoxListData> GetMoreGameListData()
    {
        List<TeldanexBoxListData> list = new List<TeldanexBoxListData>();
        // Requires a prior Connect that reported 1, because resp.adverts is null until then. The
        // returned list is new, but its elements are the same objects held in resp.
        for (int i = 0; i < resp.adverts.icon.Length; i++)
        {
            list.Add(resp.adverts.icon[i]);
        }
        return list;
    }
    /// <summary>
    /// Starts with code 0 and no adverts, and is overwritten by each successful Connect.
    /// </summary>
    TeldanexBoxListResp resp = new TeldanexBoxListResp();

    /// <summary>
    /// Filled field by field by JsonMapper from the reply's update time object.
    /// </summary>
    public class UpdateTime
    {
        public long date;
        public long day;
        public long hours;
        public long month;
        public long nanos;
        public long seconds;
        public long time;
        public long timezoneOffset;
        public long year;
    }

    public class TeldanexBoxListData
    {
        public int id;
        public int appId;
        public string gamename;
        public string iconUrl;
        public string jumpUrl;
        public int isOpen;
        public UpdateTime updateTime;
    }

    public class OpenContext
    {
        public TeldanexBoxListData[] icon;
    }
    private class TeldanexBoxListResp
    {
        public int code;
        public OpenContext adverts;
    }

    private class TeldanexBoxListReq
    {
        public string appId;
        /// <summary>
        /// The request table has two entries: content is Base64 of {"appId":...} and sign is the
        /// MD5 of content followed by key. AppstoreRequest uses the same scheme with appkey added.
        /// </summary>
        public Hashtable GetContent(string key)
        {
            string content = BXBase64Util.Base64Encode(JsonMapper.ToJson(this));
            string sign = BXMD5Util.GetMD5(content + key, false);
            Hashtable table = new Hashtable();
            table.Add("content", content);
            table.Add("sign", sign);
            return table;
        }
    }
    public class AppstoreRequest
    {
        public string appId;
        public string appkey;
        public Hashtable GetContent(string key)
        {
            string content = BXBase64Util.Base64Encode(JsonMapper.ToJson(this));
            string sign = BXMD5Util.GetMD5(content + key, false);
            Hashtable table = new Hashtable();
            table.Add("content", content);
            table.Add("sign", sign);
            return table;
        }
    }
}
