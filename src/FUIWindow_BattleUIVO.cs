/*
 * Drives the in-battle HUD: it listens for notifications from the battle code for kills, hits,
 * shots, magazine changes, bullet time and aiming, and updates the enemy counter, magazine display
 * and touch overlay to match. ReStart resets the per-page counters and reads the enemy or gold
 * target for the current page. When a page is cleared, NextBattle marks it complete and advances
 * the page. It then plays the hit-rate animation and either loads the next page and calls ReStart
 * again, or leaves for the win flow once the level's pages run out. It also handles the try-rocket
 * button, which grants the rocket for free when the user can try it and otherwise after a rewarded
 * video.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FUIWindow_BattleUIVO : FUIWindowBase
{

    /// <summary>
    /// Kills counted on the current page; KillEnemey caps it at killAllEnemey, so the remaining
    /// count shown never goes below zero.
    /// </summary>
    private int killenmey = 0;
    /// <summary>
    /// Target for the current page, set in ReStart from the gold count on gold levels or the role
    /// count otherwise; it is also the numerator of the hit rate.
    /// </summary>
    private int killAllEnemey = 0;
    /// <summary>
    /// Shots fired on this page, raised by SHOOT_BULLET and reset in ReStart; ShowKillAllUI divides
    /// by it and skips the hit-rate display when it is zero.
    /// </summary>
    private int shootBulletCount = 0;

    public static GObject point = null;
    /// <summary>
    /// Set by BULLET_TIME; while true, CloseShootCamera leaves the touch overlay visible.
    /// </summary>
    private bool inBulletTime = false;
    /// <summary>
    /// True only when the most recent hit notification was a headshot; DelayNextBatle then waits
    /// longer before moving on.
    /// </summary>
    private bool isHitEnemey = false;

    protected ZhuJieMian.UI_BattleUI _fui;
    /// <summary>
    /// Reads _fui throughout, so it depends on SetWindow having run first, as CreateWindow does.
    /// </summary>
    public override void InitOnAwake()
    {
        point = _fui.m_goldbar.m_point;
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");
        // Emptying the text makes the first SetUpdateGoldAni call set the value directly instead
        // of tweening from an old number.
        _fui.m_goldbar.m_gold.text = "";
        UpdateCurrency();

        _fui.m_btn_back.onClick.Add(() =>
        {
            Hide_Tutorial_Click_RPG();

            UserDataManager.User.page = 0;
            SingleBase<TerrainDataManager>.Instance().ResetBattle();
            UIUtils.BattleToMain();
        });
        NotificationCenter.DefaultCenter().AddObserver(this, KillEnemey, "kill_enemey");
        NotificationCenter.DefaultCenter().AddObserver(this, HitEnemey, "hit_enemy");
        NotificationCenter.DefaultCenter().AddObserver(this, NextBattle, "NEXT_BATTLE");
        NotificationCenter.DefaultCenter().AddObserver(this, DebugNextBattle, "DEBUG_NEXT_BATTLE");
        NotificationCenter.DefaultCenter().AddObserver(this, ShootBullet, "SHOOT_BULLET");
        NotificationCenter.DefaultCenter().AddObserver(this, ResetMagazine, "RESET_BULLETCOUNT");
        NotificationCenter.DefaultCenter().AddObserver(this, ListenBulletTime, "BULLET_TIME");

        NotificationCenter.DefaultCenter().AddObserver(this, OpenShootCamera, "CAMERA_AIMING_OPEN");
        NotificationCenter.DefaultCenter().AddObserver(this, CloseShootCamera, "CAMERA_AIMING_CLOSE");

        NotificationCenter.DefaultCenter().AddObserver(this, UpdateTryRocket, "UI_ADD_TRY_ROCKET_P");
        _fui.m_levelredpack.visible = Global.IsShieldHBao == false;
        _fui.m_levelredpack.onClick.Add(() =>
        {
            UIUtils.ShowAutoTip("通过第" + UserDataManager.User.level + "关获得!");
            ADDataManager.ShowInterstialAd();
        });
        Global.ShowUISpine(_fui.m_levelredpack, "spine_point", Global.RES_SPINE_ID_HBAOQIAN);
        // Index 2 is the default shoot type; it is replaced by index 0 below when the player is on
        // the first page of a level.
        _fui.c_shootType.SetSelectedIndex(2);

        _fui.m_baotouCom.visible = false;
        _fui.m_mingzhonglv.visible = false;
        _fui.m_danwuxufa.visible = false;
        if (IsShootTipAction())
        {
            _fui.c_shootType.SetSelectedIndex(0);
        }

        _fui.m_btn_try_gun.onClick.Add(OnTryRocket);
        Show_Tutorial_Click_RPG();

        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif) {
            HongbaoUIUtils.RefreshHongbaoList(_fui.m_Com_hongbao_list);
        }, "NOTIF_REFRESH_CONTAINER");
        HongbaoUIUtils.RefreshHongbaoList(_fui.m_Com_hongbao_list);

        Global.ShowUISpine(_fui.m_btn_try_gun.m_icon, "spine_point", Global.RES_SPINE_ID_ROCKET);
        Global.ShowUISpine(_fui.m_btn_try_gun.m_icon, "spine_point_video", Global.RES_SPINE_ID_ROCKET_VIDEO);
    }

    /// <summary>
    /// The tutorial check is delayed 0.2 s through a coroutine on the shared CoroutineManger, not
    /// on this window.
    /// </summary>
    private void Show_Tutorial_Click_RPG(bool canTryRock = false)
    {
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayShowTutorial(canTryRock));
    }

    IEnumerator DelayShowTutorial(bool canTryRock)
    {
        yield return new WaitForSeconds(0.2f);
        SingleBase<TutorialManager>.Instance().Check_First_Try_RPG(canTryRock);

    }

    private void Hide_Tutorial_Click_RPG()
    {
        SingleBase<TutorialManager>.Instance().Hide_First_Try_RPG();
    }

    /// <summary>
    /// Passing null is allowed because the notification argument is not read. ReStart and
    /// OnTryRocket call it that way to refresh the button.
    /// </summary>
    public void UpdateTryRocket(Notification notif)
    {
        float progress = UserDataManager.GetTryRocket();
        // Progress at or above 100 shows the ready spine; otherwise the video spine is shown
        // instead.
        _fui.m_btn_try_gun.m_icon.m_spine_point.visible = progress >= 100;
        _fui.m_btn_try_gun.m_icon.m_spine_point_video.visible = !_fui.m_btn_try_gun.m_icon.m_spine_point.visible;
        _fui.m_btn_try_gun.m_icon.m_progress.value = progress;
        // When the rocket can be tried for free, the video icon is hidden and the tutorial check
        // runs again with canTryRock set.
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
        // Clears both try-gun lists before adding the rocket, so the rocket becomes the only trial
        // gun. It then resets the try progress and refreshes the button before saving.
        System.Action addRocketAction = () =>
        {
            UserDataManager.User.tryGunId.Clear();
            UserDataManager.User.tryGunCapacity.Clear();

            UserDataManager.AddTryGun(Global.RES_ID_ROCKET);

            UserDataManager.ResetTryRocket();

            UpdateTryRocket(null);
            UserDataManager.SaveUser();
        };
        if (UserDataManager.CanTryRocket())
        {
            Statistics.ClickTryRocket(false, false);
            addRocketAction();
            Statistics.TryRocketSucceed(false, false);
        }
        else
        {
            Statistics.ClickTryRocket(true, false);
            ADDataManager.ShowRewardVideo((int result, string desc) =>
            {
                // A result of 1 counts as a completed video; anything else only shows a failure
                // tip.
                if (result == 1)
                {
                    addRocketAction();
                    Statistics.TryRocketSucceed(true, false);
                }
                else
                {
                    UIUtils.ShowAutoTip("播放失败!");
                }
            });
        }
    }

    private bool IsShootTipAction()
    {
        return UserDataManager.User.page == 0;
    }

    private void ListenBulletTime(Notification notif)
    {
        // The notification object must be a bool; a different type throws here.
        inBulletTime = (bool)notif.Object;
        _fui.m_touch.visible = inBulletTime;
    }

    private void OpenShootCamera(Notification notif)
    {
        // Aiming switches the shoot type to index 1 and always shows the touch overlay.
        _fui.c_shootType.SetSelectedIndex(1);
        _fui.m_touch.visible = true;
    }

    private void CloseShootCamera(Notification notif)
    {
        if (inBulletTime == false)
        {
            _fui.m_touch.visible = false;
        }

        // Leaving aim mode is also when an automatic red-packet open is checked.
        SingleBase<RedPackManager>.Instance().CheckAutoOpenRedPacket();
    }

    override public void DisposeWindow()
    {
        base.DisposeWindow();
    }

    /// <summary>
    /// Runs at the start of each page, both when the window is first shown and from InNextBattle
    /// after the next page loads.
    /// </summary>
    public override void ReStart()
    {
        shootBulletCount = 0;
        killenmey = 0;
        _fui.m_btn_back.visible = true;

        UpdateLevelPanel();

        if (PhysxConfiguration.Instance.IsGoldLevel())
        {
            killAllEnemey = PhysxConfiguration.Instance.GetGoldCount();
            _fui.m_enemyCount.c_type.SetSelectedIndex(1);
        }
        else
        {
            killAllEnemey = PhysxConfiguration.Instance.GetRoleCount();
            _fui.m_enemyCount.c_type.SetSelectedIndex(0);
        }
        // Shows enemies remaining, for example a target of 5 with 0 kills displays "5".
        _fui.m_enemyCount.m_text_enemy_num.text = (killAllEnemey - killenmey) + "";
        _fui.c_magazineType.SetSelectedIndex(0);
        // Posts RESET_BULLETCOUNT with the gun's current max and capacity, which lands back in
        // ResetMagazine to rebuild the magazine display.
        UIUtils.SetUIGunShoot(SingleMonoBase<GunManager>.GetInstance().GetCapacityMax(), SingleMonoBase<GunManager>.GetInstance().GetCapacity());

        UpdateTryRocket(null);

        Statistics.InGame(UserDataManager.User.level, UserDataManager.User.page, UserDataManager.User.curGunId);

        // The level red-pack entry is hidden on level 1 as well as when red packets are shielded.
        this._fui.m_levelredpack.visible = (Global.IsShieldHBao == false && UserDataManager.User.level > 1);
    }

    /// <summary>
    /// Expects an ArrayList of [magazine size, bullets left], as SetUIGunShoot posts. Large counts
    /// switch to a numeric display; otherwise up to 10 bullet icons are shown with the loaded ones
    /// highlighted.
    /// </summary>
    private void ResetMagazine(Notification notif)
    {
        ArrayList arrayList = (ArrayList)notif.Object;
        int magaziness = (int)arrayList[0];
        int bulletCount = (int)arrayList[1];
        // Numeric mode is used when bullets exceed the magazine or exceed 10. For example,
        // magazine 30 with 12 bullets shows "x12".
        if (bulletCount > magaziness || bulletCount > 10)
        {
            if (_fui.c_magazineType.selectedIndex != 1)
            {
                _fui.c_magazineType.SetSelectedIndex(1);
            }
            _fui.m_Com_bullet_2.m_num.text = "x" + bulletCount;
        }
        else
        {
            if (_fui.c_magazineType.selectedIndex != 0)
            {
                _fui.c_magazineType.SetSelectedIndex(0);
            }
            // Caps the icon row at 10. For example, magazine 30 with 8 bullets gives 10 icons with
            // the first 8 lit, and magazine 6 with 4 bullets gives 6 icons with 4 lit.
            int showCount = Mathf.Min(magaziness, 10);

            // The list is rebuilt from the pool only when the icon count changes; otherwise only
            // the highlight states are updated.
            if (_fui.m_Com_bullet_1.m_list.numChildren != showCount)
            {
                _fui.m_Com_bullet_1.m_list.RemoveChildrenToPool();
                for (int i = 0; i < showCount; i++)
                {
                    _fui.m_Com_bullet_1.m_list.AddItemFromPool();
                }
            }
            for (int i = 0; i < _fui.m_Com_bullet_1.m_list.numChildren; i++)
            {
                ((ZhuJieMian.UI_Com_bullet_item)_fui.m_Com_bullet_1.m_list.GetChildAt(i)).m_select.visible = i < bulletCount;
            }
        }
    }

    private IEnumerator ShowKillAllUI()
    {
        if (shootBulletCount == 0) //没有发子弹
        {
            Debug.Log("没有发子弹就过关了？");
            yield break;
        }
        AudioManager.PlaySound(SoundId.sound_ui_hitRatio1);

        // For example, 5 targets and 8 shots give 62.5, and the tween below counts the label up to
        // "62%". When one shot takes several targets, the value can pass 100.
        float hitRate = ((float)killAllEnemey / (float)shootBulletCount) * 100;

        _fui.t_showMingzhong.Play();
        _fui.m_mingzhonglv.m_value.text = "0%";
        float timebg = 0.5f;
        GTween.To(0, hitRate, timebg).OnUpdate((GTweener tween) =>
        {
            _fui.m_mingzhonglv.m_value.text = (int)tween.value.d + "%";
        });

        yield return new WaitForSeconds(timebg);

        // Stops if the window's component has been cleared during the wait, because the code below
        // writes to it.
        if(_fui == null){
            yield break;
        }
        // The rating image is looked up from the hit rate; no image or sound plays when no rating
        // matches.
        HitRateInfoPO hitRateInfoPO = SingleBase<LevelDataManager>.Instance().GetHitRate(hitRate);
        if (hitRateInfoPO != null)
        {
            AudioManager.PlaySound(SoundId.sound_ui_hitRatio2);
            _fui.m_danwuxufa.m_loader.icon = UIPackage.GetItemURL("主界面", hitRateInfoPO.image);
            _fui.t_showDanwuxufa.Play(() =>
            {
                _fui.m_danwuxufa.m_spine_point.visible = false;
            });
            // The spine is started 0.25 s later by SpineEffect, while the transition's completion
            // callback hides it again.
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SpineEffect());
        }
        //命中率结束


        SingleMonoBase<GunManager>.GetInstance().PlayCharge();
        yield return new WaitForSeconds(0.7f);
    }

    IEnumerator SpineEffect()
    {
        yield return new WaitForSeconds(0.25f);
        _fui.m_danwuxufa.m_spine_point.visible = true;
        Global.ShowUISpine(_fui.m_danwuxufa, "spine_point", Global.RES_SPINE_ID_LEVEL_WORD);
    }

    public void UpdateLevelPanel()
    {
        _fui.m_Com_guanka.UpdateData(false);
    }

    /// <summary>
    /// Expects an ArrayList whose first item is the headshot flag, optionally followed by a
    /// multi-hit count. Counts 2, 3 and 4 each play their own sound.
    /// </summary>
    private void HitEnemey(Notification notif)
    {
        ArrayList list = (ArrayList)notif.Object;
        bool isBaotou = (bool)list[0];
        int hitCount = 0;
        if (list.Count >= 2)
        {
            hitCount = (int)(list[1]);
            if (hitCount == 2)
            {
                AudioManager.PlaySound(SoundId.sound_ui_kill2);
            }
            else if (hitCount == 3)
            {
                AudioManager.PlaySound(SoundId.sound_ui_kill3);
            }
            else if (hitCount == 4)
            {
                AudioManager.PlaySound(SoundId.sound_ui_kill4);
            }
        }



        isHitEnemey = false;
        if (isBaotou)
        {
            isHitEnemey = true;
            _fui.t_showBaotou.Play();
            // The headshot sound plays only without a multi-hit sound, so the two are not layered.
            if (hitCount < 2)
            {
                AudioManager.PlaySound(SoundId.sound_ui_baotou);
            }
        }
    }

    private void KillEnemey(Notification notif)
    {
        killenmey++;
        if (killenmey > killAllEnemey)
        {
            killenmey = killAllEnemey;
        }
        _fui.m_enemyCount.m_text_enemy_num.text = (killAllEnemey - killenmey) + "";
    }

    private void ShootBullet(Notification notif)
    {
        shootBulletCount++;
    }

    public void UpdateCurrency(Notification notify = null)
            {
        UIUtils.SetUpdateGoldAni(_fui.m_goldbar.m_gold, UserDataManager.GetCurrency(CurrencyType.gold), 0.3f, 0.4f);
    }

    #region 可以进入下一场景

    /// <summary>
    /// Closes aim mode and hides the back button, then runs the page-end sequence in a coroutine.
    /// </summary>
    public void NextBattle(Notification notif)
    {
        CloseShootCamera(null);
        _fui.m_btn_back.visible = false;

        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayNextBatle());
    }

    /// <summary>
    /// A null object advances one page; an int jumps to that level at page 0. Neither path records
    /// completion or statistics, unlike DelayNextBatle.
    /// </summary>
    public void DebugNextBattle(Notification notif)
    {
        if (notif.Object == null)
        {
            _fui.m_btn_back.visible = false;
            UserDataManager.User.page++;
            UpdateLevelPanel();
            InNextBattle();
        }
        else
        {
            int level = (int)notif.Object;
            _fui.m_btn_back.visible = false;
            UserDataManager.User.level = level;
            UserDataManager.User.page = 0;
            UpdateLevelPanel();
            InNextBattle();
        }
    }

    IEnumerator DelayNextBatle()
    {
        NotificationCenter.DefaultCenter().PostNotification("GUN_SHOW");

        if (isHitEnemey)
        {
            // After a headshot finish, waits 1.75 s before continuing.
            yield return new WaitForSeconds(1.75f);
        }
        Statistics.GameWin(UserDataManager.User.level, UserDataManager.User.page, UserDataManager.User.curGunId, shootBulletCount);
        // Completion is recorded for the current page before the page number is incremented.
        SingleBase<UserDataManager>.Instance().CompleteLevelPage(UserDataManager.User.level, UserDataManager.User.page);
        UserDataManager.User.page++;
        UpdateLevelPanel();
        SingleMonoBase<CoroutineManger>.GetInstance().StopCoroutine(ShowKillAllUI());
        // Waits for the hit-rate sequence to finish before the extra 1-second pause.
        yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(ShowKillAllUI());
        yield return new WaitForSeconds(1f);

        Debug.Log("准备进入下一阶段");

        InNextBattle();
    }

    /// <summary>
    /// The level's page value is the number of pages. For example, with 3 pages, finishing page 2
    /// raises page to 3, which is not below 3, so the win flow opens instead of another page.
    /// </summary>
    private void InNextBattle()
    {
        LevelInfoPO levelInfoPO = SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level);

        if (UserDataManager.User.page < levelInfoPO.page)
        {
            UIUtils.LoadLevel(false);
            ReStart();
        }
        else
        {
            UIUtils.BattleToWin();
        }
    }

    #endregion

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_BattleUI battleUI = ZhuJieMian.UI_BattleUI.CreateInstance();
        GRoot.inst.AddChild(battleUI);

        FUIWindow_BattleUIVO windowVO = new FUIWindow_BattleUIVO();
        windowVO.SetWindow(battleUI);
        return windowVO;
    }

    override public void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The cast requires the component to be a UI_BattleUI; any other component throws.
        this._fui = (ZhuJieMian.UI_BattleUI)window;
    }

}
