/*
 * Sends analytics events through BXStatisticsManage.Instance, one method per tracked action. Most
 * labels start with the player's level and page joined by an underscore. These are read from
 * UserDataManager.User at call time, then details are appended, such as gun id, video or gold, an
 * upgrade level or an amount. Red-packet events use the packet type's enum name as the label.
 * ExitStage reports which popup window or screen was showing.
 */
using UnityEngine;


public static class Statistics
{
    /// <summary>
    /// Example: level 12, page 3 gives "12_3"; with page omitted it gives "12_0".
    /// </summary>
    private static string getLevelDesc(int levelId,int page = 0)
    {
        return levelId + "_" + page;
    }

    public static void SetUserLogin(string userId, string loginCannel)
    {
        // Passes the id and channel straight to the sign-in call, with no level label.
        BXStatisticsManage.Instance.ProfileSignIn(userId, loginCannel);

    }


    public static void InGame(int levelId,int page,int gunId)
    {
        string log_level = getLevelDesc(levelId,page);
        // Example: level 12, page 3, gun 5 gives "12_3_5".
        log_level = log_level + "_" + gunId;
        BXStatisticsManage.Instance.Event("level_start", log_level);
    }

    public static void GameWin(int levelId,int page, int gunId, int bulletCount)
    {
        string log_level = getLevelDesc(levelId,page);
        log_level = log_level + "_" + gunId;
        // Reports under level_win with the same level_page_gun label as InGame.
        BXStatisticsManage.Instance.Event("level_win", log_level);
    }
    public static void ClickTryRocket(bool video,bool isMain = false)
    {
       
        // Level and page come from the saved user, so the label reflects progress at the moment of
        // the call.
        string log_level = getLevelDesc(UserDataManager.User.level,UserDataManager.User.page);
        log_level = log_level + "_" + (video?"video":"free");
        // Example: level 4, page 1, a video try from the main screen gives "4_1_video_main", and a
        // free try elsewhere gives "4_1_free".
        log_level += isMain ? "_main" : "";
        BXStatisticsManage.Instance.Event("click_tryrocket", log_level);
    }
    public static void TryRocketSucceed(bool video, bool isMain = false)
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        log_level = log_level + "_" + (video ? "video" : "free");
        log_level += isMain ? "_main" : "";
        BXStatisticsManage.Instance.Event("click_tryrocket_finish", log_level);
    }
    public static void LoadMainResFinish()
    {
        // The load and cover events carry no label.
        BXStatisticsManage.Instance.Event("loadmainres_finish");
    }
    public static void LoadFirstResStart()
    {
        BXStatisticsManage.Instance.Event("loadfirstres_start");
    }
    public static void In_Cover()
    {
        BXStatisticsManage.Instance.Event("in_cover");
    }
    public static void ClickAddAtk(bool video)
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        log_level = log_level + "_" + (video ? "video" : "gold");
        // Example: level 4, page 1, paying gold at attack level 7 gives "4_1_gold_7". atkLevel is
        // read at call time rather than passed in.
        log_level = log_level + "_" + UserDataManager.User.atkLevel;
        BXStatisticsManage.Instance.Event("click_addatk", log_level);
    }
    public static void AddAtkSucceed(bool video)
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        log_level = log_level + "_" + (video ? "video" : "gold");
        log_level = log_level + "_" + UserDataManager.User.atkLevel;
        BXStatisticsManage.Instance.Event("addatk_succeed", log_level);
    }
    public static void ClickAddEarnings(bool video)
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        log_level = log_level + "_" + (video ? "video" : "gold");
        // Same layout as ClickAddAtk, with earningsLevel in place of atkLevel.
        log_level = log_level + "_" + UserDataManager.User.earningsLevel;
        BXStatisticsManage.Instance.Event("click_earnings", log_level);
    }
    public static void AddEarningsSucceed(bool video)
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        log_level = log_level + "_" + (video ? "video" : "gold");
        log_level = log_level + "_" + UserDataManager.User.earningsLevel;
        BXStatisticsManage.Instance.Event("addearnings_succeed", log_level);
    }
    public static void MainInRedPacket()
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        // The red-packet and binding events use the level_page label alone.
        BXStatisticsManage.Instance.Event("main_in_redpacket", log_level);
    }
    public static void RedPacketInTXList()
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("redmain_in_redlist", log_level);
    }
    public static void ClickBindingWechat()
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("click_bindingwechat", log_level);
    }
    public static void BindingWechatSucceed()
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("bindingwechat_succeed", log_level);
    }
    public static void ClickTixianBtn(string money)
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        // The money string is appended unchanged, giving level_page_amount.
        log_level = log_level + "_" + money;
        BXStatisticsManage.Instance.Event("bindingwechat_succeed", log_level);
    }
    public static void TixianSucceed(string money)
    {
        string log_level = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        log_level = log_level + "_" + money;
        BXStatisticsManage.Instance.Event("bindingwechat_succeed", log_level);
    }
    public static void GainGun(int gunId)
    {
        // Gun events use only the gun id as the label, e.g. "5".
        string log_level = gunId + "";
        BXStatisticsManage.Instance.Event("gain_gun", log_level);
    }
    public static void UnLockGun(int gunId,bool isArmoury = false)
    {
        string log_level = gunId + "";
        // Example: gun 5 unlocked from the armoury gives "5_armoury", and elsewhere gives "5".
        log_level += isArmoury ? "_armoury" : "";
        BXStatisticsManage.Instance.Event("unlock_gun", log_level);
    }
    public static void ClickUnLockGun(int gunId, bool isArmoury = false)
    {
        string log_level = gunId + "";
        BXStatisticsManage.Instance.Event("click_unlock_gun", log_level);
    }
    public static void ClickTryArmouryGun(int gunId)
    {
        string log_level = gunId + "";
        BXStatisticsManage.Instance.Event("click_armoury_trygun", log_level);
    }
    public static void ClickTryArmouryGunSucceed(int gunId)
    {
        string log_level = gunId + "";
        BXStatisticsManage.Instance.Event("click_armoury_trygun_succeed", log_level);
    }
    public static void ClickVideoUnLockGunSkin(int gunId,int colorId)
    {
        // Example: gun 5, colour 2 gives "5_2".
        string log_level = gunId + "_" + colorId;
        BXStatisticsManage.Instance.Event("click_video_unlock_gun_skin", log_level);
    }
    public static void ClickVideoUnLockGunSkinSucceed(int gunId, int colorId)
    {
        string log_level = gunId + "_" + colorId;
        BXStatisticsManage.Instance.Event("video_unlock_gun_skin_succeed", log_level);
    }
    public static void AchievementSucceed(int id)
    {
        // AchievementUtils.MakeValue calls this whenever it builds a claimable value, while
        // UpdateStage calls AchievementAward once per claim.
        string log_level = id + "";
        BXStatisticsManage.Instance.Event("achievement_succeed", log_level);
    }
    public static void AchievementAward(int id)
    {
        string log_level = id + "";
        BXStatisticsManage.Instance.Event("achievement_award", log_level);
    }
    public static void SignSucceed(int day)
    {
        // The day number is the whole label.
        string log_level = day + "";
        BXStatisticsManage.Instance.Event("sign", log_level);
    }
  
    public static void OfflineAwardTime(long time)
    {
        // The long is written in decimal as the whole label.
        string log_level = time + "";
        BXStatisticsManage.Instance.Event("offline_time", log_level);
    }
    public static void ClickOfflineDoubleVideoAward()
    {
       
        // The offline and double-reward video events carry no label.
        BXStatisticsManage.Instance.Event("click_offline_double_video_award");
    }
    public static void OfflineDoubleVideoAwardSucceed()
    {
        BXStatisticsManage.Instance.Event("double_offline_video_award_succeed");
    }
    public static void ClickDoubleVideoAward()
    {
        BXStatisticsManage.Instance.Event("click_double_video_award");
    }
    public static void DoubleVideoAwardSucceed()
    {
        BXStatisticsManage.Instance.Event("double_video_award_succeed");
    }
    public static void PopupRedPacket(TeldanexRedPacketManager.RedPacketType type)
    {
        // Concatenating the enum with "" calls its ToString, so the label is the member name, or
        // the number for an undefined value.
        string desc = type +"";
        
        BXStatisticsManage.Instance.Event("popup_redpacket", desc);
    }
    public static void ClickOpenRedPacket(TeldanexRedPacketManager.RedPacketType type)
    {
        string desc = type + "";
        BXStatisticsManage.Instance.Event("click_open_redpacket", desc);
    }
    public static void OpenRedPacketSucceed(TeldanexRedPacketManager.RedPacketType type)
    {
        string desc = type + "";
        BXStatisticsManage.Instance.Event("open_redpacket_success", desc);
    }

    public static void ClickRedPacketSucceedVideo(TeldanexRedPacketManager.RedPacketType type)
    {
        string desc = type + "";
        BXStatisticsManage.Instance.Event("click_open_redpacket_video", desc);
    }
    public static void ClickRedPacketSucceedVideoSucceed(TeldanexRedPacketManager.RedPacketType type)
    {
        string desc = type + "";
        BXStatisticsManage.Instance.Event("open_redpacket_video_success", desc);
    }
    public static void ClickDoubleRedPacketVideo(TeldanexRedPacketManager.RedPacketType type)
    {
        string desc = type + "";
        BXStatisticsManage.Instance.Event("click_double_red_video", desc);
    }
    public static void ClickDoubleRedPacketVideoSucceed(TeldanexRedPacketManager.RedPacketType type)
    {
        string desc = type + "";
        BXStatisticsManage.Instance.Event("double_red_video_succeed", desc);
    }
    public static void DoubleGetRedSucceed(TeldanexRedPacketManager.RedPacketType type)
    {
        string desc = type + "";
        BXStatisticsManage.Instance.Event("double_get_red_succeed", desc);
    }
    public static void ExitStage()
    {
        FUIWindowId winId = FUIWindowId.WindowId_Invaild;
        // A popup on top is reported in preference to the screen beneath it.
        var win = FUIPopupManager.Instance().GetTopControlWindow();
        if (win != null)
        {
            winId = win.Id;
            Debug.Log("cur windowId" + winId);
            BXStatisticsManage.Instance.Event("on_pause_window", winId.ToString());
        }
        else
        {
            FUIInterfaceId interfaceId = FUIManager.Instance().GetCurInterface();
            // Nothing is sent when no popup is on top and no valid interface is showing.
            if(interfaceId == FUIInterfaceId.InterfaceId_Invalid)
            {
                return;
            }
            Debug.Log("cur FUIInterfaceId" + interfaceId);
            // Both paths log the enum member name as the label.
            BXStatisticsManage.Instance.Event("on_pause_interface", interfaceId.ToString());
        }
        
    }
}
