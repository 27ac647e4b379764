/*
 * Answers per-level questions about gold rewards, enemy life, hit-rate rows and red-packet role
 * counts from the configured level and hit-rate tables. Levels up to the table's row count read
 * their own row. Later "loop" levels either wrap back onto existing rows or use power-curve
 * formulas from ConstantsInfoStatic.
 */
using System.Collections;
using System.Collections.Generic;
public class LevelDataManager : SingleBase<LevelDataManager>
{

    public void Init()
    {

    }

    public int GetLastLevelId()
    {
        return PropertyManager.GetDic<LevelInfoPO>().Count;
    }
    /// <summary>
    /// Loop levels start just past the table, so with 30 rows level 31 is the first.
    /// </summary>
    public bool IsLoopLevel(int saveLevelId) //saveLevelId从1开始
    {
        if (PropertyManager.GetDic<LevelInfoPO>().Count >= saveLevelId)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public LevelInfoPO GetLevelInfo(int saveLevelId)
    {
        IDictionary ht = PropertyManager.GetDic<LevelInfoPO>();
        int levelCount = ht.Count;
        if (levelCount >= saveLevelId)
        {
            return (LevelInfoPO)ht[saveLevelId];
        }
        else
        {
            // Wraps an id into 1..levelCount; with 30 rows, level 61 gives 1, while level 60 gives
            // 0 and is remapped to 30.
            int endlessId = saveLevelId % levelCount;
            if (endlessId == 0)
            {
                endlessId = levelCount;
            }
            return (LevelInfoPO)ht[endlessId];
        }
    }
    public int GetOneGold(int saveLevel)
    {
        // A * level^B + C, truncated toward zero by the int cast.
        return (int)(ConstantsInfoStatic.LevelOneGoldA * UnityEngine.Mathf.Pow(saveLevel, ConstantsInfoStatic.LevelOneGoldB) + ConstantsInfoStatic.LevelOneGoldC);
    }
    public int GetLevelGold(int saveLevel)
    {
        if (IsLoopLevel(saveLevel))
        {
            // Loop levels use this curve rather than the wrapped row's awardGold.
            return (int)(ConstantsInfoStatic.LevelAwardGoldA * UnityEngine.Mathf.Pow(saveLevel, ConstantsInfoStatic.LevelAwardGoldB) + ConstantsInfoStatic.LevelAwardGoldC);
        }
        else
        {
            return GetLevelInfo(saveLevel).awardGold;
        }
    }
    public int  GetEenemyALife()
    {
        // Reads the current user's level rather than taking one as an argument.
        int saveLevelId = UserDataManager.User.level;
        if (IsLoopLevel(saveLevelId))
        {
            return (int)(ConstantsInfoStatic.LevelMonsterLifeA * UnityEngine.Mathf.Pow(saveLevelId, ConstantsInfoStatic.LevelMonsterLifeB) + ConstantsInfoStatic.LevelMonsterLifeC);
        }
        else
        {
            return GetLevelInfo(saveLevelId).enemyALife;
        }
    }

    public HitRateInfoPO GetHitRate(float p)
    {
        IDictionary ht = PropertyManager.GetDic<HitRateInfoPO>();
        List<HitRateInfoPO> list = new List<HitRateInfoPO>();
        foreach (HitRateInfoPO hr in ht.Values)
        {
            // A bound of -1 leaves that side open; otherwise a row matches when min <= p < max.
            if (hr.min == -1 || p >= hr.min)
            {
                if (p < hr.max || hr.max == -1)
                {
                    list.Add(hr);
                }
            }
        }
        if (list.Count == 0)
        {
            return null;
        }
        // Picks one matching row at random by index.
        return list[BXRandomUtil.Range(0, list.Count)];
    }
    public int GetLevelRedPacketRoleCount(int level, int page)
    {
        if (Global.IsShieldHBao)
        {
            return 0;
        }
        else
        {
            // Only page 1 of levels other than 1 shows a role, and only until RedPackManager
            // reports the page complete for the user's current level.
            if (page == 1 )
            {
                if (level != 1)
                {
                    if (!SingleBase<RedPackManager>.Instance().isCompleteRedLevelPage(UserDataManager.User.level,page))
                    {
                        return 1;
                    }
                }
            }

            return 0;
        }
    }
}
