/*
 * Runs the level-won screen. On awake it reads the level just beaten, wires the next and
 * double-gold buttons, looks up that level's gold reward and shows the player's gold. On each
 * restart it plays the win sound, advances and saves the player's level, then animates progress
 * toward the next unlockable gun. The next button stays hidden until that animation ends; if the
 * progress completes a gun, the new-gun popup opens with OnNextLevel as its callback. The getGold
 * flag, set only by a successful double-gold video, stops OnNextLevel from paying the base reward
 * a second time.
 */
using System.Collections;
using UnityEngine;
using FairyGUI;
using ZhuJieMian;

public class FUIWindow_BattleWinUIVO : FUIWindowBase
{
    protected UI_BattleWinUI _fui;

    /// <summary>
    /// Reward for curLevel, read once in InitOnAwake and doubled in place by each successful video.
    /// </summary>
    private int awardGold;
    private int curLevel;
    private bool getGold;
    /// <summary>
    /// Starts at 2 and doubles with each successful video; it is passed to the coin-fly effect as
    /// its count.
    /// </summary>
    private int goldRatio = 2;

    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateNewGunProgress, "ui_get_new_gun");

        // Captured before ReStart increments User.level, so the label and the reward both refer to
        // the level just won.
        curLevel = UserDataManager.User.level;

        _fui.m_com.m_level_num.text = curLevel + "";
        _fui.m_com.m_btn_next.onClick.Add(OnNextLevel);
        _fui.m_com.m_btn_double_gold.onClick.Add(OnClickDouble);
        awardGold = SingleBase<LevelDataManager>.Instance().GetLevelGold(curLevel);
        _fui.m_com.m_unlockGun.value = 0;
        _fui.m_com.m_goldbar.m_gold.text = "";
        UpdateCurrency(null);
    }

    public override void ReStart()
    {
        AudioManager.PlaySound(SoundId.sound_ui_win);
        _fui.m_com.m_award.m_gold_hd.text = awardGold + "";

        // The level is advanced, the page reset and the user saved here, before the player presses
        // next.
        UserDataManager.User.level++;
        UserDataManager.User.page = 0;

        UserDataManager.AddTryRocket(0);

        UserDataManager.SaveUser();

        AchievementUtils.UpdateTimes(AchievementType.PassLevel);

        UpdateNewGunProgress();

        _fui.m_com.m_spine_point1.visible = false;
        _fui.m_com.m_spine_point2.visible = true;

        Global.ShowUISpine(
            _fui.m_com, 
            "spine_point2", 
            Global.RES_SPINE_ID_WIN_XH, 
            100);



        SingleBase<TutorialManager>.Instance().Hide_First_Try_RPG();
    }

    /// <summary>
    /// 更新下个解锁的枪械进度
    /// </summary>
    void UpdateNewGunProgress(Notification notify = null)
    {
        // An id of -1 means there is no gun left to unlock, so the progress widgets are hidden and
        // only the next button's delay is set.
        if(UserDataManager.User.unlockGun.unLockGunId == -1)
        {
            _fui.m_com.m_Text_jindu.visible = false;
            _fui.m_com.m_unlockGun.visible = false;
            UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_next, Global.NEXT_BTN_DELAYTIME, 1);
            return;
        }

        var gunView = PropertyManager.GetValue<GunInfoPO>(
            UserDataManager.User.unlockGun.unLockGunId
            );

        if (gunView != null)
        {
            _fui.m_com.m_unlockGun.m_icon_bg.icon = UIPackage.GetItemURL("枪械库", gunView.icon_bar_bg);
            _fui.m_com.m_unlockGun.m_bar.icon = UIPackage.GetItemURL("枪械库", gunView.icon_bar);
        }
        // Hidden here and shown again only in the bar tween's OnComplete.
        _fui.m_com.m_btn_next.visible = false;
        float startValue = UserDataManager.User.unlockGun.progress;
        _fui.m_com.m_unlockGun.m_icon_bg.grayed = (startValue < 100);
        _fui.m_com.m_Text_jindu.text = "新武器已解锁" + ((int)startValue) + "%";

        // ReStart calls this without a notification, so true is passed only on that direct call. A
        // result other than -1 is treated as a newly unlocked gun id and forces the bar to 100.
        int newGunId = SingleBase<GunDataManager>.Instance().AddLockGunProgress(notify == null);
        float endValue = UserDataManager.User.unlockGun.progress;
        if(newGunId != -1)
        {
            endValue = 100;
        }

        float duration = 1.5f;
        // When the stored progress ends at 0, the start is also set to 0, so the text and bar sit
        // at 0 instead of running down from the old value.
        if (endValue == 0) startValue = 0;
        GTween.To(startValue, endValue, duration)
            .OnUpdate(tween => {
                _fui.m_com.m_Text_jindu.text = "新武器已解锁" + ((int)tween.value.d) + "%";
            });

        // The text tween starts now and the bar tween 0.3 s later, both over 1.5 s. Only the bar's
        // completion reveals the next button.
        _fui.m_com.m_unlockGun.value = startValue;
        _fui.m_com.m_unlockGun
            .TweenValue(endValue, duration)
            .SetDelay(0.3f)
            .OnComplete(() => {
                _fui.m_com.m_btn_next.visible = true;

                UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_next, 1, 1);
                if (newGunId != -1)
                {
                    // The popup receives the gun id and this callback, so closing it can continue
                    // to the next level.
                    System.Action cb = OnNextLevel;

                    System.Collections.ArrayList arrs = new System.Collections.ArrayList();
                    arrs.Add(newGunId);
                    arrs.Add(cb);

                    FUIPopupManager.Show(FUIWindowId.NewGunUI,arrs);
                }
            });
    }

    public void UpdateCurrency(Notification notify)
    {
        UIUtils.SetUpdateGoldAni(_fui.m_com.m_goldbar.m_gold, UserDataManager.GetCurrency(CurrencyType.gold), 0.3f, 0.6f);
    }

    public void OnNextLevel()
    {
        // Skipped after a successful double, because the doubled amount is credited in that
        // tween's OnComplete instead.
        if (!getGold)
        {
            UserDataManager.AddCurrency(CurrencyType.gold, awardGold);
        }
        UserDataManager.SaveAllData();
        UIUtils.LoadLevel(false);
        UIUtils.BattleWinToMain();

        if (!RedPackManager.isNewPeopleWindowProcess)
        {
            // This return skips only the red-packet step; the reward is already saved and the
            // level already loaded.
            if (Global.IsShieldHBao) return;

            if (TeldanexRedPacketManager.Instance.User.isCanGetNewPeople)
            {
                SingleBase<TutorialManager>.Instance().Check_First_Hongbao_Start();
             
                SingleBase<RedPackManager>.Instance().ShowRedPacket(TeldanexRedPacketManager.RedPacketType.newPeople, UserDataManager.User.level);
            }
        }
    }

    public  void OnClickDouble()
    {
        Statistics.ClickDoubleVideoAward();
        ADDataManager.ShowRewardVideo((result, desc) => {
            if (result == 1)
            {
                Statistics.DoubleVideoAwardSucceed();
                int oldGold = awardGold;

                // For example, a base reward of 50 becomes 100 and goldRatio goes from 2 to 4. The
                // button is hidden right after, so a second double needs it shown again.
                goldRatio *= 2;
                awardGold *= 2;

                getGold = true;

                _fui.m_com.m_btn_double_gold.visible = false;

                SingleBase<CoinFlyManager>.Instance().UISpawnGold(_fui.m_com.m_award.m_gold_hd, goldRatio,_fui.m_com.m_goldbar.m_point);
                GTween.To(oldGold, awardGold, 0.4f)
                    .SetDelay(0.5f)
                    .OnUpdate(tween => {
                        _fui.m_com.m_award.m_gold_hd.text = "" + (int)tween.value.d;
                    })
                    .OnComplete(()=> {
                        // Credits the whole doubled amount, not the difference, since getGold
                        // keeps OnNextLevel from adding the base reward.
                        UserDataManager.AddCurrency(CurrencyType.gold, awardGold);
                        UserDataManager.SaveCurrency();
                    });
            }
            else
            {
                UIUtils.ShowAutoTip("播放失败!");
            }
        });


    }

    void LoadUISpineEffect()
    {

    }

    public static FUIWindowBase CreateWindow()
    {
        // _fui is assigned only in SetWindow, so the window must go through this path before
        // InitOnAwake uses it.
        UIPackage.AddPackage("UI/ZhuJieMian");
        UI_BattleWinUI fui = UI_BattleWinUI.CreateInstance();
        FairyGUI.GRoot.inst.AddChild(fui);

        FUIWindow_BattleWinUIVO win = new FUIWindow_BattleWinUIVO();
        win.SetWindow(fui);

        return win;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_BattleWinUI)window;
    }
}
