/*
 * Runs the main menu screen. InitOnAwake starts a keyboard-polling coroutine, copies the
 * force-video settings into static fields, wires the buttons and registers notification observers.
 * ReStart refreshes the level panel, the upgrade buttons, the rocket trial, the money label and
 * the red dots. It then shows the activity popup once per process, handing it checkTutorial, or
 * runs checkTutorial directly; the offline reward and auto sign-in are checked only on this
 * instance's first ReStart. Both upgrade buttons use one rule: controller index 0 means pay gold
 * and index 1 means watch a reward video, and the click handlers read that index to choose their
 * path. Leaving the screen plays t_OUT and switches screens in its completion callback.
 */
using System.Collections;
using UnityEngine;
using FairyGUI;
using ZhuJieMian;
using System.Collections.Generic;

public class FUIWindow_MainUIVO : FUIWindowBase
{
    protected UI_MainUI _fui;

    /// <summary>
    /// Static and overwritten by each instance's InitOnAwake with the gold bar's anchor point.
    /// </summary>
    public static FairyGUI.GObject point;

    /// <summary>
    /// Built once in InitOnAwake; ReStart either passes it to the activity popup or runs it at
    /// once.
    /// </summary>
    private System.Action checkTutorial;

    #region 优化后的第一播放
    /// <summary>
    /// At or below this upgrade level, lack of gold never switches a button to the video state.
    /// </summary>
    private static int not_Free_UpgreadLevel = 1;

    /// <summary>
    /// Static, so the activity popup appears at most once per process rather than once per window.
    /// </summary>
    static bool PopRedInfo = true;
    #endregion

    public override void InitOnAwake()
    {
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(TestUpdate());


        // These overwrite the default values declared near the end of the class.
        isOpenForceVideoLevel = ConstantsInfoStatic.IsOpenForceVideoLevel;
        forceVideoLevel = ConstantsInfoStatic.ForceVideoLevel;
        forceVideoLoopLevel = ConstantsInfoStatic.ForceVideoLoopLevel;


        point = _fui.m_goldbar.m_point;

        _fui.m_btn_inAchievement.onClick.Add(InAchievement);

        _fui.m_btn_inArmoury.onClick.Add(InArmoury);

        _fui.m_btn_try_gun.onClick.Add(OnTryRocket);
        _fui.m_btn_start.onClick.Add(InBattle);
        _fui.m_btn_music.onClick.Add(TurnSound);
        _fui.m_btn_sign.visible = !Global.IsShieldHBao;
        _fui.m_btn_sign.onClick.Add(OpenSign);

        _fui.m_btn_tixian.visible = !Global.IsShieldHBao;
        _fui.m_btn_tixian.onClick.Add(OpenMaoneyMain);
        Global.ShowUISpine(_fui.m_btn_tixian.m_icon, "spine_point", Global.RES_SPINE_ID_HBAO, 100);

        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateTryRocket, "UI_ADD_TRY_ROCKET_P");

        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllMoney, "UI_SET_RAD_ALLMONEY");
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllUser, "redpck_NOTIF_REFRESH_USER");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshRedHot, "ACHIEVEMENT_STATE");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshRedHot, "REFRESH_RED_HOT");
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllUser, "RESET_NEW_PEOPLE_REDPACKET");
        // When the First_Win_Update tutorial starts, the damage button is shown and one damage
        // upgrade is granted through TutorialAddDamage, which does not check gold, and then
        // sign-in opens automatically.
        NotificationCenter.DefaultCenter().AddObserver(this, (notif) => {
            if((TutorialType)notif.Object == TutorialType.First_Win_Update)
            {
                _fui.m_btn_addDamage.visible = true;
                TutorialAddDamage();
                UIUtils.AutoFirstOpenSign();
            }
        }, "TUTORIAL_UI");

        NotificationCenter.DefaultCenter().AddObserver(this, (notif) => {
            if ((TutorialType)notif.Object == TutorialType.First_Win_Update)
            {
                _fui.m_btn_addDamage.visible = false;
            }
        }, "TUTORIAL_OPEN");

        // Index 0 gives the damage look and index 1 the earnings look to the shared button icon.
        _fui.m_btn_addDamage.m_icon.c_type.SetSelectedIndex(0);
        _fui.m_btn_addEarnings.m_icon.c_type.SetSelectedIndex(1);

        _fui.m_btn_addDamage.onClick.Add(AddDamage);
        _fui.m_btn_addEarnings.onClick.Add(AddEarnings);

        checkTutorial = () => {
            Show_Tutorial_Click_RPG();
            SingleBase<TutorialManager>.Instance().Check_First_Win_Update();
        };
        NotificationCenter.DefaultCenter().AddObserver(this, (notif) => {
            HongbaoUIUtils.RefreshHongbaoList(_fui.m_Com_hongbao_list);
        }, "NOTIF_REFRESH_CONTAINER");
        HongbaoUIUtils.RefreshHongbaoList(_fui.m_Com_hongbao_list);
        Global.ShowUISpine(_fui.m_btn_try_gun.m_icon, "spine_point", Global.RES_SPINE_ID_ROCKET, 100);
        Global.ShowUISpine(_fui.m_btn_try_gun.m_icon, "spine_point_video", Global.RES_SPINE_ID_ROCKET_VIDEO, 100);
        
        
    }

    /// <summary>
    /// Hides the stacked try-rocket tutorial before the offline popup, but only when there is gold
    /// to show.
    /// </summary>
    void CheckOfflineAward()
    {
        int offlineGold = SingleMonoBase<OfflineAwardManager>.GetInstance().GetAwardGold();
        if (offlineGold > 0)
        {
            SingleBase<TutorialManager>.Instance().Hide_First_Try_RPG_Stack();

            FUIPopupManager.Show(FUIWindowId.OfflineUI, offlineGold);
        }
    }

    void CheckAutoOpenSign()
    {
        // Daily auto sign-in runs only when the First_Win_Update tutorial check returns false;
        // otherwise the tutorial handler at TUTORIAL_UI opens it.
        if (!SingleBase<TutorialManager>.Instance().CheckTutorial(TutorialType.First_Win_Update))
        {
            UIUtils.AutoEveryDayOpenSign();
        }
    }

    /// <summary>
    /// Polls every frame for as long as the coroutine runs. The else-if chain handles at most one
    /// key per frame: F1 adds 1000 gold, F6 claims and shows the offline award, F9 posts
    /// DEBUG_NEXT_BATTLE without a level, and M opens the console.
    /// </summary>
    IEnumerator TestUpdate()
    {
        while (true)
        {
            if (Input.GetKeyUp(KeyCode.F1))
            {
                UserDataManager.AddCurrency(CurrencyType.gold, 1000);
            }
            else if (Input.GetKeyUp(KeyCode.F2))
            {
                UserDataManager.AddTryRocket(0);
            }
            else if (Input.GetKeyUp(KeyCode.F3))
            {
                UserDataManager.AddTryGun(102);
            }
            else if (Input.GetKeyUp(KeyCode.F4))
            {
                UIUtils.MainToMoneyMain();
                
            }
            else if (Input.GetKeyUp(KeyCode.F5))
            {
                SingleMonoBase<OfflineAwardManager>.GetInstance().SaveTime();
            }
            else if (Input.GetKeyUp(KeyCode.F6))
            {
                SingleMonoBase<OfflineAwardManager>.GetInstance().GetOfflineAward();
                CheckOfflineAward();
            }
            else if (Input.GetKeyUp(KeyCode.F9))
            {
                NotificationCenter.DefaultCenter().PostNotification("DEBUG_NEXT_BATTLE");
            }
            else if (Input.GetKeyUp(KeyCode.M))
            {
                FUIPopupManager.Show(FUIWindowId.GMUI);
            }
            else if (Input.GetKeyUp(KeyCode.O))
            {
                FUIPopupManager.Show(FUIWindowId.OfflineUI, 100);
            }

            yield return null;
        }
    }

    void OpenGunShowAni()
    {
        SingleMonoBase<GunManager>.GetInstance().IsShowStart = true;
    }

    public override void ReStart()
    {
        OpenGunShowAni();

        UpdateLevelPanel();
        UpdateDamage();
        UpdateEarnigs();
        UpdateTryRocket(null);
        ReSetAllMoney(null);
        _fui.m_goldbar.m_gold.text = "";
        UpdateCurrency(null);

        NotifRefreshRedHot(null);

        // Example: on the first ReStart with an active popup, the popup opens and takes
        // checkTutorial, and PopRedInfo turns false; every later ReStart runs checkTutorial
        // directly.
        if (PopRedInfo && SingleBase<RedPackManager>.Instance().IsPopupActivity())
        {
            FUIPopupManager.Show(FUIWindowId.ActivityInfoUI, checkTutorial);
            PopRedInfo = false;
        }
        else
        {
            checkTutorial();
        }

        ReSetAllUser(null);

        Statistics.ExitStage();

        // Per instance, so a new window created by CreateWindow checks again.
        if (OnlineCheckOnce)
        {
            OnlineCheckOnce = false;
            CheckOfflineAward();
            CheckAutoOpenSign();
        }
    }

    public void NotifRefreshRedHot(Notification notif)
    {
        _fui.m_btn_inAchievement.m_hot.visible = AchievementUtils.CheckAward();
        _fui.m_btn_sign.m_hot.visible = TeldanexRedPacketManager.Instance.SignBulb();
        _fui.m_btn_inArmoury.m_icon.m_hot.visible = SingleBase<GunDataManager>.Instance().IsGunUnLock();
    }

    public void ReSetAllMoney(Notification notif)
    {
        _fui.m_btn_tixian.m_icon.m_title.text = SingleBase<RedPackManager>.Instance().GetUIAllMoney1() + "元";
    }
    public void ReSetAllUser(Notification notif)
    {
        if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User != null)
        {
            ReSetAllMoney(null);
        }
    }


    //启动最初的提示
    void Show_Tutorial_Click_RPG(bool canTryRock = false)
    {
        SingleBase<TutorialManager>.Instance().Check_First_Try_RPG(canTryRock);
    }

    //关闭最初的提示
    void Hide_Tutorial_Click_RPG()
    {

        SingleBase<TutorialManager>.Instance().Hide_First_Try_RPG();
    }

    public void UpdateTryRocket(Notification notif)
    {
        float presentProced = UserDataManager.GetTryRocket();
        // At 100 or more progress the ready animation is shown, and below that the video
        // animation.
        _fui.m_btn_try_gun.m_icon.m_spine_point.visible = (presentProced >= 100);
        _fui.m_btn_try_gun.m_icon.m_spine_point_video.visible = !(presentProced >= 100);
        _fui.m_btn_try_gun.m_icon.m_progress.value = presentProced;

        // The video icon follows CanTryRocket, not the progress value, matching the free-or-video
        // split in OnTryRocket.
        if (UserDataManager.CanTryRocket())
        {


            _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = false;
         

            Show_Tutorial_Click_RPG(true);

        }
        else
        {
             _fui.m_btn_try_gun.m_icon.m_videoIcon.visible = true;
        }
    }

    public void OnTryRocket()
    {
        System.Action action = () =>
        {
            // Clearing both trial lists first leaves the rocket as the only trial gun. Progress is
            // then reset and the display refreshed before saving.
            UserDataManager.User.tryGunId.Clear();
            UserDataManager.User.tryGunCapacity.Clear();
            UserDataManager.AddTryGun(Global.RES_ID_ROCKET);
            UserDataManager.ResetTryRocket();
            UpdateTryRocket(null);
            UserDataManager.SaveUser();
        };

        if (UserDataManager.CanTryRocket())
        {
            Statistics.ClickTryRocket(false, true);
            action();
            Statistics.TryRocketSucceed(false, true);
        }
        else
        {
            Statistics.ClickTryRocket(true, true);

            ADDataManager.ShowRewardVideo((result, desc) => {
                if (result == 1)
                {
                    Statistics.TryRocketSucceed(true, true);
                    action();
                }
                else
                {
                    UIUtils.ShowAutoTip("播放失败!");
                }

            });
        }
    }

    public void UpdateLevelPanel()
    {
        _fui.m_Com_guanka.UpdateData(true);
    }

    public void UpdateCurrency(Notification notify)
    {
        UIUtils.SetUpdateGoldAni(_fui.m_goldbar.m_gold, UserDataManager.GetCurrency(CurrencyType.gold),0.3f,0.2f);

        UpdateDamage();
        UpdateEarnigs();
    }

    public void UpdateDamage()
    {
        UpdateDamage(_fui.m_btn_addDamage);
    }

    static bool IsForeAtkVideo()
    {
        // Example with the defaults 5 and 3: levels 5, 8 and 11 force a video, while 4, 6 and 7 do
        // not. The values from InitOnAwake replace these defaults.
        if (isOpenForceVideoLevel && UserDataManager.User.atkLevel >= forceVideoLevel && (UserDataManager.User.atkLevel - forceVideoLevel) % forceVideoLoopLevel == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides the button state. Above level 1 with too little gold, the button offers a video.
    /// Otherwise a forced-video level also offers a video. Otherwise the gold price is shown,
    /// greyed and untouchable when unaffordable; this can happen only at level 1 or below.
    /// TrySubCurrency is called with false here and used only for its bool result.
    /// </summary>
    public static void UpdateDamage(AllGlobal.UI_Btn_miian_bottom btn)
    {
        btn.m_icon.m_text_damage.text = "+" + UserDataManager.GetUIBaseDamage();

        int cost = UserDataManager.GetUpgreadDamageCost();
        btn.m_icon.m_btn_buy.touchable = true;
        btn.m_icon.m_btn_buy.grayed = false;
        if ((UserDataManager.User.atkLevel > not_Free_UpgreadLevel) && (!UserDataManager.TrySubCurrency(CurrencyType.gold, cost,false)))
        {
            btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
        }
        else
        {
            if (IsForeAtkVideo())
            {
                btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
            }
            else
            {

                btn.m_icon.m_btn_buy.c_type.SetSelectedIndex(0);
                btn.m_icon.m_btn_buy.m_title.text = cost + "";
                if (!UserDataManager.TrySubCurrency(CurrencyType.gold, cost, false))
                {
                    btn.m_icon.m_btn_buy.touchable = false;
                    btn.m_icon.m_btn_buy.grayed = true;
                }
            }
        }
    }

    /// <summary>
    /// Same cycle rule as IsForeAtkVideo, applied to earningsLevel.
    /// </summary>
    static bool IsForeEarnigsVideo()
    {
        if (isOpenForceVideoLevel && UserDataManager.User.earningsLevel >= forceVideoLevel && (UserDataManager.User.earningsLevel - forceVideoLevel) % forceVideoLoopLevel == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Mirrors the static UpdateDamage rule for the earnings button.
    /// </summary>
    public void UpdateEarnigs()
    {
        _fui.m_btn_addEarnings.m_icon.m_text_earnings.text = UserDataManager.GetBaseEarnigs() + "_h";
        int cost = UserDataManager.GetUpgreadEarnigsCost();
        _fui.m_btn_addEarnings.m_icon.m_btn_buy.touchable = true;
        _fui.m_btn_addEarnings.m_icon.m_btn_buy.grayed = false;
        if ((UserDataManager.User.earningsLevel > not_Free_UpgreadLevel) && (!UserDataManager.TrySubCurrency(CurrencyType.gold, cost, false)))
        {
            _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
        }
        else
        {
            if (IsForeEarnigsVideo())
            {
                _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(1);
            }
            else
            {
                _fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.SetSelectedIndex(0);
                _fui.m_btn_addEarnings.m_icon.m_btn_buy.m_title.text = cost + "";
                if (!UserDataManager.TrySubCurrency(CurrencyType.gold, cost, false))
                {
                    _fui.m_btn_addEarnings.m_icon.m_btn_buy.touchable = false;
                    _fui.m_btn_addEarnings.m_icon.m_btn_buy.grayed = true;
                }
            }
        }
    }

    public void OpenMaoneyMain()
    {

        Hide_Tutorial_Click_RPG();

        // The screen switch waits for the t_OUT transition to finish.
        _fui.t_OUT.Play(() => {
            UIUtils.MainToMoneyMain();

            Statistics.MainInRedPacket();
        });
    }

    public void InArmoury()
    {
        Hide_Tutorial_Click_RPG();
        _fui.t_OUT.Play(() => {
            FUIManager.HideIF(FUIInterfaceId.Main);
            FUIManager.ShowIF(FUIInterfaceId.Armoury);
        });
    }

    public void InAchievement()
    {
        Hide_Tutorial_Click_RPG();

        FUIPopupManager.Show(FUIWindowId.AchievementUI);
    }

    public void InBattle()
    {
        Hide_Tutorial_Click_RPG();

        _fui.t_OUT.Play(() => {
            UIUtils.MainToBattle();
            NotificationCenter.DefaultCenter().PostNotification("GAME_START");
        });
    }

    void AddAction()
    {
        // Both buttons are refreshed because a level change can alter cost, affordability and the
        // forced-video cycle.
        UserDataManager.User.atkLevel++;
        UpdateDamage();
        UpdateEarnigs();
        UserDataManager.SaveAllData();
    }

    void TutorialAddDamage()
    {
        Statistics.ClickAddAtk(false);
        Statistics.AddAtkSucceed(false);
        AddAction();
    }

    void AddDamage()
    {
        // Reads the state set by UpdateDamage, so the click takes the same path the button showed.
        if (_fui.m_btn_addDamage.m_icon.m_btn_buy.c_type.selectedIndex == 0)
        {
            Statistics.ClickAddAtk(false);
            int cost = UserDataManager.GetUpgreadDamageCost();
            // The upgrade applies only when this call returns true; otherwise the not-enough-gold
            // tip is shown.
            if (UserDataManager.TrySubCurrency(CurrencyType.gold, cost))
            {
                Statistics.AddAtkSucceed(false);
                AddAction();
            }
            else
            {
                UIUtils.ShowAutoTip("金币不足!");
            }
        }
        else
        {
            Statistics.ClickAddAtk(true);

            ADDataManager.ShowRewardVideo((result, desc) => {
                if (result == 1)
                {
                    Statistics.AddAtkSucceed(true);
                    AddAction();
                }
                else
                {
                    UIUtils.ShowAutoTip("播放失败!");
                }
            });
        }
    }

    void OpenSign()
    {
        UIUtils.OpenSign();
    }


    void TurnSound()
    {
        AudioManager.SetBGMOff();
        AudioManager.SetSoundOff();
        AudioManager.SeverMusicSet();
        AudioManager.PlaySound(SoundId.sound_ui_click); 
    }

    public void AddEarnings()
    {
        // Same pattern as AddDamage, but for earningsLevel; the action is defined inline because
        // only this handler uses it.
        System.Action addAction = () => {
            UserDataManager.User.earningsLevel++;
            UpdateDamage();
            UpdateEarnigs();
            UserDataManager.SaveAllData();
        };

        if (_fui.m_btn_addEarnings.m_icon.m_btn_buy.c_type.selectedIndex == 0)
        {
            Statistics.ClickAddEarnings(false);
            int cost = UserDataManager.GetUpgreadEarnigsCost();
            if (UserDataManager.TrySubCurrency(CurrencyType.gold, cost))
            {
                addAction();
                Statistics.AddEarningsSucceed(false);
            }
            else
            {
                UIUtils.ShowAutoTip("金币不足!");
            }
        }
        else
        {
            Statistics.ClickAddEarnings(true);

            ADDataManager.ShowRewardVideo((result, desc) => {
                if (result == 1)
                {
                    Statistics.AddEarningsSucceed(true);
                    addAction();
                }
                else
                {
                    UIUtils.ShowAutoTip("播放失败!");
                }
            });
        }
    }

    protected override void PressBLogic()
    {
        // The back press hands off to the exit call, and ExitStage is reported in its callback.
        BXSDKGlobalManager.Instance.SdkExit(() => {
            Statistics.ExitStage();
        });
    }

    /// <summary>
    /// Defaults, replaced in InitOnAwake from ConstantsInfoStatic.
    /// </summary>
    private static bool isOpenForceVideoLevel = true;
    static int forceVideoLevel = 5;
    static int forceVideoLoopLevel = 3;
    /// <summary>
    /// Cleared on the first ReStart, so the offline-award and sign-in checks run once per instance.
    /// </summary>
    bool OnlineCheckOnce = true;	  //一回合之登录检测一次

    public static FUIWindowBase CreateWindow()
    {
        // _fui is set only in SetWindow, so every handler depends on the window having been
        // created through this path.
        UIPackage.AddPackage("UI/ZhuJieMian");
        UI_MainUI fui = UI_MainUI.CreateInstance();
        FairyGUI.GRoot.inst.AddChild(fui);

        FUIWindow_MainUIVO win = new FUIWindow_MainUIVO();
        win.SetWindow(fui);

        return win;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_MainUI)window;
    }
}
