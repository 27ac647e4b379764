/*
 * Keeps each achievement's progress as one packed int in UserDataManager.User.achievements, stored
 * at index id - 1. The two lowest digits hold the id, the hundreds digit the status, the thousands
 * digit the stage, and everything from ten thousand up the count. Init must run first to line the
 * list up with config. UpdateTimes turns an entry from status 0 to 1 when its count reaches the
 * stage target, and UpdateStage claims it. Every write is saved at once.
 */
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;

public class AchievementUtils
{
    public static void Init()
    {
        var poDic = PropertyManager.GetDic<AchievementInfoPO>();
        var aList = UserDataManager.User.achievements;

        // Rebuilds only when the sizes differ. It walks config ids 1..Count and takes stored
        // entries in order while their id matches; an unmatched id gets a fresh zeroed entry, and
        // the stored entry waits for the next id. Stored entries must be in id order, and any left
        // over are dropped.
        if (aList.Count != poDic.Count)
        {
            List<int> newlist = new List<int>();

            int poIndex = 0;
            int aIndex = 0;
            for(;poIndex < poDic.Count;poIndex++)
            {
                if(aIndex < aList.Count && GetID(aList[aIndex]) == poIndex + 1)
                {
                    newlist.Add(aList[aIndex++]);
                }
                else
                {
                    newlist.Add(MakeValue(poIndex + 1, 0, 0, 0));
                }
            }

            UserDataManager.User.achievements = newlist;
            UserDataManager.SaveUser();
        }
    }

    public static int GetInfo(int id)
    {
        // Relies on Init having placed each id's entry at position id - 1.
        return UserDataManager.User.achievements[id - 1];
    }

    private static void UpdateInfo(int id,int value)
    {
        UserDataManager.User.achievements[id - 1] = value;
        UserDataManager.SaveUser();
        // Posts only when the new value is claimable (status 1).
        if (GetStatus(value) == 1)
            NotificationCenter.DefaultCenter().PostNotification(NotifName.ACHIEVEMENT_STATE);
    }


    public static bool CheckAward()
    {
        foreach(var v in UserDataManager.User.achievements)
        {
            if (GetStatus(v) == 1)
                return true;
        }
        return false;
    }

    //按status 1 0 2 排序
    public static List<AchievementInfoPO> GetSortedInfos()
    {
        // Example: entries A, B, C, D with statuses 0, 1, 2, 1 come out as B, D, A, C. head ends
        // the status-1 block and tail ends the status-0 block, so an insert at head pushes tail
        // one along. Entries with any other status digit are left out.
        List<AchievementInfoPO> list = new List<AchievementInfoPO>();

        int head = 0;
        int tail = 0;

        foreach (var v in UserDataManager.User.achievements)
        {
            switch(GetStatus(v))
            {
                case 1:
                    list.Insert(head++, GetPo(v));
                    tail++;
                    break;
                case 0:
                    list.Insert(tail++, GetPo(v));
                    break;
                case 2:
                    list.Add(GetPo(v));
                    break;
            }
        }
        return list;
    }

    public static void UpdateTimes(AchievementType type,int add = 1)
    {
        int id = (int)type;
        var value = GetInfo(id);
        var times = GetTimes(value);
        var status = GetStatus(value);
        var stage = GetStage(value);

        times += add;
        
        //从0-1
        if(status == 0)
        {
            var po = GetPoViaId(id);
            var stageTimes = GetStageTimes(po, stage);

            if (times >= stageTimes)
            {
                status = 1;
            }
        }
        var next = MakeValue(id, times, status, stage);

        UpdateInfo(id, next);
    }

    public static void UpdateStage(int id)
    {
        var value = GetInfo(id);
        var times = GetTimes(value);
        var stage = GetStage(value);
        var status = 0;
        var po = GetPoViaId(id);

        stage++;
        if (times >= GetStageTimes(po, stage))
            status = 1;

        // Example: targets [10, 50], stage 0, count 60. A claim moves to stage 1, and since 60 >=
        // 50 the entry is claimable again at once. The next claim gives stage 2, equal to the
        // number of targets, so the stage is held at 1 with status 2.
        if(stage == po.nums.Count)
        {
            stage = po.nums.Count - 1;
            status = 2;
        }

        var next = MakeValue(id, times, status, stage);

        UpdateInfo(id, next);
        Statistics.AchievementAward(id);
        // Posted whatever the new status is, whereas UpdateInfo posts only for status 1.
        NotificationCenter.DefaultCenter().PostNotification(NotifName.ACHIEVEMENT_STATE);
    }

  
    public static int GetID(int value)
    {
       return value % 100;
    }

    public static int GetStage(int value)
    {
        value = value / 1000;
        return value % 10;
    }

    public static int GetStatus(int value)
    {
        value = value / 100;
        return value%10;
    }

    public static int GetTimes(int value)
    {
        return value / 10000;
    }

    /// <summary>
    /// MakeValue has a side effect: any status-1 value fires the success event, including
    /// repeated saves of an unclaimed entry; UpdateInfo notifies once the value is stored. Times
    /// are capped at 99999 so the packed value stays inside int range.
    /// </summary>
    private static int MakeValue(int id,int times,int status,int stage)
    {
        if(status == 1)
        {
            Statistics.AchievementSucceed(id);
        }

        if (times > 99999)
            times = 99999;
        return id + status * 100 + stage*1000 + times * 10000;
    }

    public static AchievementInfoPO GetPo(int value)
    {
        return PropertyManager.GetValue<AchievementInfoPO>(GetID(value));
    }

    public static AchievementInfoPO GetPoViaId(int id)
    {
        return PropertyManager.GetValue<AchievementInfoPO>(id);
    }

    public static int GetStageTimes(AchievementInfoPO po,int stage)
    {
        // The stage is clamped to the last target, so a finished entry reads its final target.
        return po.nums[Mathf.Min(stage, po.nums.Count - 1)];
    }

    public static int GetStageDrops(AchievementInfoPO po, int stage)
    {
        return po.drops[Mathf.Min(stage, po.drops.Count - 1)];
    }

    public static string GetTitle(AchievementInfoPO po,int stageTimes)
    {
        // Every lowercase "a" in the description is replaced by the target count.
        return po.des.Replace("a", stageTimes.ToString());
    }
}
