/*
 * Turns the time the app spends in the background into a gold award. On pause, SaveTime stamps the
 * current time in milliseconds into OfflineAwardData and stores it as JSON in PlayerPrefs. On
 * resume, GetOfflineAward reloads that stamp, clamps the elapsed seconds between the configured
 * minimum and maximum, and prices them at the hourly base earnings. GetAwardGold then returns the
 * result and clears the stamp, so it must run after GetOfflineAward. A positive award opens the
 * offline window; otherwise an interstitial ad may follow.
 */
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using UnityEngine;

public class OfflineAwardManager : SingleMonoBase<OfflineAwardManager>
{
    public class OfflineAwardData
    {
        public long saveTime;
    }

    /// <summary>
    /// Starts as an empty instance so SaveTime works before any read; GetOfflineAward replaces it
    /// with the stored copy.
    /// </summary>
    private OfflineAwardData _data = new OfflineAwardData();

    private int awardGold = 0;

    /// <summary>
    /// Appended to the PlayerPrefs key, so records saved under the bare type name are not read.
    /// </summary>
    private static string newEditionId = "1";

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            Debug.Log("进入后台");
            SaveTime();
            Statistics.ExitStage();
        }
        else
        {
            Debug.Log("进入前台");
            GetOfflineAward();
            bool isAd = false;
            // This reads the stamp GetOfflineAward just reloaded, and must come before
            // GetAwardGold, which sets it to zero.
            if (_data.saveTime > 0)
            {
                long t = BXDateUtil.CurrentMs() - _data.saveTime;
                // Integer division truncates, so 9999 ms counts as 9 s and shows no ad.
                if ((t / 1000) >= 10)
                {
                    isAd = true;
                }
            }
            int goldCount = GetAwardGold();
            if (goldCount > 0)
            {
                FUIPopupManager.Show(FUIWindowId.OfflineUI, goldCount);
            }
            else
            {
                if(isAd && !ADDataManager.IsPlayVideo)
                {
                    ADDataManager.ShowInterstialAd();
                }
            }
            
        }
    }

    /// <summary>
    /// 保存存储时间
    /// </summary>
    public void SaveTime()
    {
        _data.saveTime = BXDateUtil.CurrentMs();
        DataSave(_data);
    }


    /// <summary>
    ///  计算离线时间产出
    /// </summary>
    public void GetOfflineAward()
    {
        _data = DataRead<OfflineAwardData>();
        // Zero means nothing was stored, or GetAwardGold already cleared the stamp.
        if (_data.saveTime == 0)
        {
            awardGold = 0;
            Debug.Log("计算离线时间:" + 0);
            return;
        }
        // Example: with OfflineMaxTime 60 and two hours away, awaySeconds is capped at 3600 s. At
        // 1200 base earnings per hour, that gives about 1200 coins. The config values are in minutes
        // and awaySeconds is in seconds.
        long awaySeconds = (BXDateUtil.CurrentMs() - _data.saveTime) / 1000;
        long timsMin = ConstantsInfoStatic.OfflineminTime * 60;
        long timsmax = ConstantsInfoStatic.OfflineMaxTime * 60;

        // With OfflineminTime 5 the threshold is 300 s, so 299 s away gives no award.
        if(awaySeconds < timsMin)
        {
            awardGold = 0;
            Debug.Log("离线时间没有到达::" + timsMin + "|" + awaySeconds);
            return;
        }

        if (awaySeconds > timsmax)
        {
            awaySeconds = timsmax;
        }
        float goldPerSecond = UserDataManager.GetBaseEarnigs() / 3600f;
        float money = goldPerSecond * awaySeconds;
        // The cast truncates, so 1.9 coins becomes 1.
        awardGold =(int) money;
        Debug.Log("计算离线时间:" + awaySeconds + "|奖励金币数:" + awardGold);
    }
    /// <summary>
    /// 获取奖励
    /// </summary>
    /// <returns>金币数量</returns>
    public int GetAwardGold()
    {
        if (awardGold > 0) { 
            // Reports the full elapsed time, not the capped awaySeconds.
            Statistics.OfflineAwardTime((BXDateUtil.CurrentMs() - _data.saveTime) / 1000);
        }
        // Clearing and persisting the stamp stops the same absence from being paid twice.
        // awardGold itself is left unchanged.
        _data.saveTime = 0;
        DataSave(_data);
        Debug.Log("获取奖励金币数:" + awardGold);
        return awardGold;
    }

    private T DataRead<T>() where T : new()
    {
        // For this nested class the type name is "OfflineAwardManager+OfflineAwardData", followed
        // by the suffix.
        string key = typeof(T).ToString()+ newEditionId;
        if (PlayerPrefs.HasKey(key))
        {
            T obj = JsonToObject<T>(PlayerPrefs.GetString(key));
            Debug.Log("读取离线数据成功!");
            return obj;
        }
        return new T();
    }

    private void DataSave<T>(T t)
    {
        string json = ObjectToJSON<T>(t);
        PlayerPrefs.SetString(typeof(T).ToString()+ newEditionId, json);
        Debug.Log("存储离线时间成功");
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
            // The stream must be rewound so that the reader starts at the first written byte.
            ms.Seek(0, SeekOrigin.Begin);
            using (StreamReader reader = new StreamReader(ms))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
