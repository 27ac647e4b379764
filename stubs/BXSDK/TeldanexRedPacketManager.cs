// Stands in for the Teldanex red-packet money server's client: a plain local service keeping its user in <persistentDataPath>/redpacket.json; answers come at the next frame.
using System;
using System.IO;
using LitJson;
using UnityEngine;

public class TeldanexRedPacketManager
{
    public enum RedPacketType
    {
        noraml,
        noraml2,
        level,
        newPeople
    }

    public enum RedPacketResource
    {
        game
    }

    public enum RedPacketCode
    {
        SUCESS = 1
    }

    public class ClockIn
    {
        public int dktodaynum; // red packets opened today
        public int dkdays; // days that reached the clock-in target
    }

    public class RedUser
    {
        public int amount; // fen
        public bool isCanGetNewPeople = true;
        public ClockIn clockin = new ClockIn();
    }

    public class GetSingListRespose
    {
        public int day;
        public bool canget;
        public bool isalreadyget;
    }

    public class RedOpenRespose
    {
        public int redpacketid;
        public string redamount;
    }

    public class WithdrawListRespose
    {
        public string tagtitle;
        public string money; // fen
        public int tagtype;
        public bool isFinish;
    }

    public class ClockInListRespose
    {
        public int rednum;
    }

    class SaveData
    {
        public RedUser user = new RedUser();
        public int signDays;
        public string signDate = "";
        public string autoShowDate = "";
        public string clockDate = "";
        public int lastRedPacketId;
    }

    const int SIGN_DAYS = 7;
    const int CLOCK_IN_RED_NUM = 5;
    // Amount range in fen (max excluded) by RedPacketType.
    static readonly int[] MIN_FEN = { 5, 10, 10, 100 };
    static readonly int[] MAX_FEN = { 31, 51, 61, 301 };
    static readonly WithdrawListRespose[] WITHDRAW_LIST =
    {
        new WithdrawListRespose { tagtitle = "新人专享", money = "30", tagtype = 1 },
        new WithdrawListRespose { tagtitle = "", money = "1000", tagtype = 0 },
        new WithdrawListRespose { tagtitle = "", money = "2000", tagtype = 0 },
        new WithdrawListRespose { tagtitle = "", money = "5000", tagtype = 0 }
    };

    static TeldanexRedPacketManager _instance;
    public static TeldanexRedPacketManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new TeldanexRedPacketManager();
            return _instance;
        }
    }

    SaveData _save;

    TeldanexRedPacketManager()
    {
        _save = File.Exists(SavePath) ? JsonMapper.ToObject<SaveData>(File.ReadAllText(SavePath)) : new SaveData();
    }

    static string SavePath
    {
        get { return Application.persistentDataPath + "/redpacket.json"; }
    }

    public RedUser User
    {
        get { return _save.user; }
    }

    void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonMapper.ToJson(_save));
    }

    static bool Offline
    {
        get { return Environment.GetEnvironmentVariable("GAME_OFFLINE") != null; }
    }

    bool SignedToday
    {
        get { return _save.signDate == BXDateUtil.Today; }
    }

    // The day (1..7) the list shows as today's; 8 once all seven were claimed before today.
    int CurrentSignDay
    {
        get { return SignedToday ? _save.signDays : _save.signDays + 1; }
    }

    // null while the server is out of reach (env GAME_OFFLINE set), as when its list never came.
    public GetSingListRespose[] GetSignList()
    {
        if (Offline)
            return null;
        GetSingListRespose[] list = new GetSingListRespose[SIGN_DAYS];
        int today = CurrentSignDay;
        for (int i = 0; i < SIGN_DAYS; i++)
            list[i] = new GetSingListRespose { day = i + 1, canget = i + 1 == today, isalreadyget = i + 1 <= _save.signDays };
        return list;
    }

    // Whether the sign-in window has a day to show (the 7-day activity is not over).
    public bool CanSignWindowNoAward()
    {
        return CurrentSignDay <= SIGN_DAYS;
    }

    // True at most once a day, when today's award can be claimed.
    public bool CanSignWindowAutoShow()
    {
        if (_save.autoShowDate == BXDateUtil.Today)
            return false;
        _save.autoShowDate = BXDateUtil.Today;
        Save();
        return SignBulb();
    }

    public bool SignBulb()
    {
        return !Offline && !SignedToday && _save.signDays < SIGN_DAYS;
    }

    public void GetAward(int day, Action<int, string, bool> callBack)
    {
        BXSDKRunner.Post(() =>
        {
            bool award = SignBulb() && day == _save.signDays + 1;
            if (award)
            {
                _save.signDays++;
                _save.signDate = BXDateUtil.Today;
                Save();
            }
            callBack(award ? (int)RedPacketCode.SUCESS : 0, award ? "" : "今天已经签到", award);
        });
    }

    public void OpenRedPacket(RedPacketType type, int count, int resource, Action<int, string, RedOpenRespose> callBack)
    {
        BXSDKRunner.Post(() =>
        {
            int amount = 0;
            for (int i = 0; i < count; i++)
                amount += BXRandomUtil.Range(MIN_FEN[(int)type], MAX_FEN[(int)type]);
            User.amount += amount;
            if (type == RedPacketType.newPeople)
                User.isCanGetNewPeople = false;
            RollClockIn();
            if (++User.clockin.dktodaynum == CLOCK_IN_RED_NUM)
                User.clockin.dkdays++;
            RedOpenRespose respose = new RedOpenRespose { redpacketid = ++_save.lastRedPacketId, redamount = amount.ToString() };
            Save();
            Debug.Log("red packet " + type + " from " + (RedPacketResource)resource + ": " + amount + " fen");
            NotificationCenter.DefaultCenter().PostNotification("redpck_NOTIF_REFRESH_USER");
            callBack((int)RedPacketCode.SUCESS, "", respose);
        });
    }

    public void GetCurClockInData(Action<ClockInListRespose> callBack)
    {
        BXSDKRunner.Post(() =>
        {
            RollClockIn();
            callBack(new ClockInListRespose { rednum = CLOCK_IN_RED_NUM });
        });
    }

    // The withdraw options the money screen lists.
    public WithdrawListRespose[] GetWithdrawList()
    {
        return WITHDRAW_LIST;
    }

    void RollClockIn()
    {
        if (_save.clockDate == BXDateUtil.Today)
            return;
        _save.clockDate = BXDateUtil.Today;
        User.clockin.dktodaynum = 0;
        Save();
    }
}
