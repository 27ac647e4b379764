/*
 * Keeps the client-side red packet state. This is the balance copied from
 * TeldanexRedPacketManager's user amount, a counter of stored game red packets capped at
 * CONTAINER_COUNT, the level pages already rewarded, and a once-per-launch activity popup flag.
 * Init must run first: it creates _data, starts a coroutine that waits for the remote user,
 * subscribes to the refresh notification, and loads the counter and page record from PlayerPrefs.
 * Opening goes through TeldanexRedPacketManager.OpenRedPacket; on success the balance is
 * refreshed, the details window opens and the UI is notified. FlyContainerEvent adds a container
 * or, when full, queues an automatic open for CheckAutoOpenRedPacket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using UnityEngine;

/// <summary>
/// 红包管理器。存放一些方法
/// </summary>
public class RedPackManager : SingleBase<RedPackManager>
{
    /// <summary>
    /// Null until Init runs; the static Data property reaches it through the singleton instance.
    /// </summary>
    private RedPacketData _data;

    public const string NOTIF_REFRESH_CONTAINER = "NOTIF_REFRESH_CONTAINER";

    public static RedPacketData Data
    {
        get
        {
            return Instance()._data;
        }
    }

    private RedCompleteLevel _redCompleteLevel;

    /// <summary>
    /// Set at Init when BXDateUtil.IsSameDay returns false, and consumed by IsPopupActivity.
    /// </summary>
    private bool _isPopupActivityInf;

    private GameRedContainerData _containerData;

    private int _redContainerCount;

    public static bool isNewPeopleWindowProcess = false;

    private static int CONTAINER_COUNT = 3;

    public void Init()
    {
        _data = new RedPacketData();
        CoroutineManger.GetInstance().StartCoroutine(CheckLoginRedService());
        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshUser, "redpck_NOTIF_REFRESH_USER");

        _containerData = DataRead<GameRedContainerData>();
        _redContainerCount = _containerData.redContainerCount;
        _redCompleteLevel = DataRead<RedCompleteLevel>();

        _isPopupActivityInf = !BXDateUtil.IsSameDay();
    }

    /// <summary>
    /// 是否弹出领取活动红包
    /// </summary>
    public bool IsPopupActivity()
    {

        // When shielded, the flag is returned as false but left set.
        if (Global.IsShieldHBao)
        {
            return false;
        }

        // Read and then cleared, so only the first call after Init can return true.
        bool r = _isPopupActivityInf;
        _isPopupActivityInf = false;
        return r;    
    }

    //视频红包判断
    public static bool IsForeLevelRedPacketVideo()
    {
        // With a start of 5 and a loop of 3, levels 5, 8 and 11 match, while levels 6 and 4 do
        // not.
        if (UserDataManager.User.level >= ConstantsInfoStatic.LevelRedPacketVideoStart 
            && (UserDataManager.User.level - ConstantsInfoStatic.LevelRedPacketVideoStart) % ConstantsInfoStatic.LevelRedPacketVideoLoop == 0
            )
        {
            return true;
        }
        return false;
    }


    private void NotifRefreshUser(Notification notif)
    {
        _data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
    }

    private IEnumerator CheckLoginRedService()
    {
        // Polls every 0.4 s until both the remote manager and its user exist, then copies the
        // amount once.
        while (true)
        {
            if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User != null)
            {
                break;
            }
            yield return new WaitForSeconds(0.4f);
        }
        _data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
    }

    /// <summary>
    /// 显示取钱主界面
    /// </summary>
    public void ShowGetMoneyMainUI()
    {
        UIUtils.MainToMoneyMain();
    }

    /// <summary>
    /// 显示抢红包页面
    /// </summary>
    public void ShowRedPacket(TeldanexRedPacketManager.RedPacketType type, int level)
    {
        //如果在等级红包有显示 强制显示完结
        SingleBase<TutorialManager>.Instance().Hide_First_Try_RPG();
        // The window receives the packet type as the only list element.
        ArrayList arry = new ArrayList();
        arry.Add(type);
        FUIPopupManager.Show(FUIWindowId.RedPacketUI, arry);
    }

    /// <summary>
    /// 抢红包
    /// </summary>
    /// <param name="redtype">红包类型</param>
    /// <param name="callBack">回调</param>
    public void OpenRedPacket(TeldanexRedPacketManager.RedPacketType redtype, Action callBack)
    {
        // The wait indicator is hidden in the callback on both success and failure.
        UIUtils.ShowWait();
        TeldanexRedPacketManager.Instance.OpenRedPacket(redtype, 1
            , (int)TeldanexRedPacketManager.RedPacketResource.game
            , (type, desc, respose) =>
            {
                UIUtils.HideWait();
                if (type == (int)TeldanexRedPacketManager.RedPacketCode.SUCESS)
                {
                    RedPackManager.Instance().UpdateMoney();
                    // redamount is parsed as an integer, so a non-numeric value throws inside the
                    // callback.
                    int amount = int.Parse(respose.redamount);
                     ShowDetails(respose.redpacketid, redtype, amount);// 显示红包金额详情
                    NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
                    // callBack runs only on success; on failure the description is shown as a tip.
                    callBack();
                }
                else
                {
                    UIUtils.ShowAutoTip(desc);
                    return;
                }
            });
    }

    /// <summary>
    /// 通关等级红包页面
    /// </summary>
    public void CompleteLevelRedPage(int level, int page)
    {
        HashSet<int> pageArry = null;
        // Creates the page set for the level on first use, and saves only when the page is new, so
        // repeated calls don't rewrite PlayerPrefs.
        if (!_redCompleteLevel.data.TryGetValue(level, out pageArry))
        {
            pageArry = new HashSet<int>();
            _redCompleteLevel.data.Add(level, pageArry);
        }

        if (!pageArry.Contains(page))
        {
            pageArry.Add(page);
            DataSave(_redCompleteLevel);
        }
    }

    //通过等级页面
    public bool isCompleteRedLevelPage(int level, int page)
    {
        HashSet<int> pageArry = null;
        // True only when both the level and that page were recorded by CompleteLevelRedPage.
        if (!_redCompleteLevel.data.TryGetValue(level, out pageArry))
        {
            return false;
        }
        else
        {
            if (!pageArry.Contains(page))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 获取主界面上的账户金额 UI显示0.00
    /// </summary>
    public string GetUIAllMoney()
    {
        // allMoney is in hundredths. 1250 becomes "12.50", is parsed to 12.5 and is returned as
        // its default string, so trailing zeros drop; 1200 gives "12".
        string money = Convert.ToDouble((float)_data.allMoney / 100f).ToString("0.00", CultureInfo.InvariantCulture);
        return double.Parse(money.Substring(0, money.IndexOf('.') + 3), CultureInfo.InvariantCulture) + "";
    }

    /// <summary>
    /// 获取主界面上的账户金额 UI显示0.00
    /// </summary>
    public string GetUIAllMoney1()
    {
        // Computes the same string as GetUIAllMoney.
        string money = Convert.ToDouble((float)_data.allMoney / 100f).ToString("0.00", CultureInfo.InvariantCulture);
        return double.Parse(money.Substring(0, money.IndexOf('.') + 3), CultureInfo.InvariantCulture) + "";
    }

    public string CoverMoney(float money)
    {
        // Same conversion for an arbitrary amount in hundredths; 305 gives "3.05".
        string m = Convert.ToDouble(money / 100f).ToString("0.00", CultureInfo.InvariantCulture);
        return double.Parse(m.Substring(0, m.IndexOf('.') + 3), CultureInfo.InvariantCulture) + "";
    }

    /// <summary>
    /// 刷新金额
    /// </summary>
    public void UpdateMoney()
    {
        _data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
    }



    /// <summary>
    /// 显示红包详情ui
    /// </summary>
    private void ShowDetails(int redPackId, TeldanexRedPacketManager.RedPacketType type, float money)
    {
        // The list order is type, amount, then packet id.
        ArrayList arry = new ArrayList();
        arry.Add(type);
        arry.Add(money);
        arry.Add(redPackId);
        FUIPopupManager.Show(FUIWindowId.RedPacketDetailsUI, arry);
    }

    public void OpenRedContainer()
    {
        // Only a successful open decrements the counter, persists it and refreshes the container
        // display.
        OpenRedPacket(TeldanexRedPacketManager.RedPacketType.noraml, delegate () {
            RemoveGameRed();
            DataSave(_containerData);
            NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_CONTAINER);
        });
    }

    /// <summary>
    /// Each entry stands for one pending automatic open; only the count is used.
    /// </summary>
    List<int> flyAutoOpen = new List<int>();
    public void CheckAutoOpenRedPacket()
    {
        // Sends one asynchronous request per queued entry and clears the list without waiting for
        // replies.
        for (int i = 0; i < flyAutoOpen.Count; i++)
        {
            AutoOpenRedPacket();
        }
        flyAutoOpen.Clear();
    }


    public void FlyContainerEvent()
    {
        // Marks the current level and page as rewarded before the container changes.
        CompleteLevelRedPage(UserDataManager.User.level, UserDataManager.User.page);

        // When the container count is already at the cap, the packet is queued for an automatic
        // open instead of stored.
        if (IsGameRedMax())
        {
            flyAutoOpen.Add(1);
        }
        else
        {
            AddGameRed();
            DataSave(_containerData);
            NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_CONTAINER);
        }
    }

    void AutoOpenRedPacket()
    {
        // Unlike OpenRedPacket, this shows no wait indicator and ignores failures.
        TeldanexRedPacketManager.Instance.OpenRedPacket(TeldanexRedPacketManager.RedPacketType.noraml, 1
            , (int)TeldanexRedPacketManager.RedPacketResource.game
            , (type, desc, respose) =>
            {
                if (type == (int)TeldanexRedPacketManager.RedPacketCode.SUCESS)
                {
                    RedPackManager.Instance().UpdateMoney();
                    int amount = int.Parse(respose.redamount);
                    NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
                    ShowDetails(respose.redpacketid, TeldanexRedPacketManager.RedPacketType.noraml, amount);// 显示红包金额详情
                }
            });
    }


    public int GetGameRedContainerCount()
    {
        return _redContainerCount;
    }

    public int GetGameRedMax()
    {
        return CONTAINER_COUNT;
    }

    public bool IsGameRedMax()
    {
        return GetGameRedContainerCount() >= GetGameRedMax();
    }

    public void AddGameRed()
    {
        // Changes only memory; callers save _containerData and post the refresh notification
        // afterwards.
        _redContainerCount++;
        _containerData.redContainerCount = _redContainerCount;
    }

    public void RemoveGameRed()
    {
        _redContainerCount--;
        _containerData.redContainerCount = _redContainerCount;
    }

    private T DataRead<T>() where T : new()
    {
        // The key is the type's full name alone, with no suffix.
        string key = typeof(T).ToString();
        if (PlayerPrefs.HasKey(key))
        {
            return JsonToObject<T>(PlayerPrefs.GetString(key));
        }
        return new T();
    }

    private void DataSave<T>(T t)
    {
        string json = ObjectToJSON<T>(t);
        PlayerPrefs.SetString(typeof(T).ToString(), json);
    }

    public static T JsonToObject<T>(string jsonText)
    {
        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
        T obj;
        using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonText)))
        {
            obj = (T)serializer.ReadObject(ms);
            ms.Dispose();
        }
        return obj;
    }

    public static string ObjectToJSON<T>(T obj)
    {
        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
        using (MemoryStream ms = new MemoryStream())
        {
            serializer.WriteObject(ms, obj);//是把源对象转化成json
            ms.Seek(0, SeekOrigin.Begin);
            using (StreamReader reader = new StreamReader(ms))
            {
                return reader.ReadToEnd();
            }
        }
    }
}

/// <summary>
/// Persisted count of stored game red packets, loaded at Init.
/// </summary>
public class GameRedContainerData
{
    public int redContainerCount;
}

public class RedCompleteLevel
{
    /// <summary>
    /// Maps a level to the set of pages already rewarded there.
    /// </summary>
    public Dictionary<int, HashSet<int>> data = new Dictionary<int, HashSet<int>>();
}

public class RedPacketData
{
    /// <summary>
    /// Amount in hundredths, as the division by 100 in the display methods shows.
    /// </summary>
    public double allMoney;
}
