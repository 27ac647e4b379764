/*
 * Collects static helpers for game flow: the startup loading coroutine, loading level pages,
 * switching between main, battle and win screens, popup tips and wait overlays. It also includes
 * gold-count animation and delayed button reveal. LoadingRes adds the UI packages one frame at a
 * time and initialises the data managers. It then waits for level data built on a background
 * thread, loads the Battle scene and the first page, and opens the main screen. Progress and
 * magazine state reach the UI as notifications carrying ArrayList payloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIUtils
{
    /// <summary>
    /// Posts update_loading with [value] or [value, text]; the text is left out when null.
    /// </summary>
    public static void NotifProgress(float value, string text = null)
    {
        ArrayList list = new ArrayList();
        list.Add(value);
        if (text != null)
        {
            list.Add(text);
        }

        NotificationCenter.DefaultCenter().PostNotification("update_loading", list);
    }

    private static void SetConfig()
    {
        Global.NEXT_BTN_DELAYTIME = ConstantsInfoStatic.NextBtnDelayTime;

        // Red packets are shielded only when the NOT_REDPACKET config entry is exactly "true".
        Global.IsShieldHBao = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "NOT_REDPACKET").Equals("true");

        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckTeldanexManager());
    }

    /// <summary>
    /// Polls once per frame until TeldanexManager exists, then requests online parameters once and
    /// stops.
    /// </summary>
    private static IEnumerator CheckTeldanexManager()
    {
        while (true)
        {
            if (TeldanexManager.Instance != null)
            {
                BXSDK.RequestOLParameter((type, desc) =>
                {
                    Debug.Log("RequestOLParameter:" + type + "|" + desc);
                });
                break;
            }
            else
            {
                yield return 0;
            }
        }
        yield break;
    }


    /// <summary>
    /// Each package add is followed by a one-frame yield and a progress step (10, 15, 20, 30), so
    /// the loading screen can refresh between steps.
    /// </summary>
    public static IEnumerator LoadingRes()
    {
        SetConfig();
        BXDebugUtil.StartCacheTime();

        UIPackage.AddPackage("UI/ZhuJieMian");
        BXDebugUtil.EndCacheTime("载入资源");
        NotifProgress(10, "载入资源");
        yield return 0;
        UIPackage.AddPackage("UI/HongBao");
        BXDebugUtil.EndCacheTime("载入主场景");
        NotifProgress(15, "载入主场景");
        yield return 0;
        UIPackage.AddPackage("UI/QiangXieKu");
        BXDebugUtil.EndCacheTime("载入模型");
        NotifProgress(20, "载入模型");
        yield return 0;

        UIPackage.AddPackage("UI/QianDao");
        BXDebugUtil.EndCacheTime("载入怪物");
        NotifProgress(30, "载入怪物");
        yield return 0;

        UIPackage.AddPackage("UI/ChengJiu");
        BXDebugUtil.EndCacheTime("chengjiu");
        yield return 0;
        SingleMonoBase<OfflineAwardManager>.GetInstance().GetOfflineAward();

        SingleBase<AssetBundlesManager>.Instance().Init();

        SingleBase<AssetBundlesManager>.Instance().LoadData();

        SingleBase<UserDataManager>.Instance().Init();

        SingleBase<RedPackManager>.Instance().Init();

        SingleBase<GunDataManager>.Instance().Init();

        SingleBase<TutorialManager>.Instance().Init();
        bool isLoad = false;
        // LevelDataManager.Init runs off the main thread; the flag is set back on the main thread,
        // and the loop below polls it once per frame.
        Loom.RunAsync(() =>
        {
            SingleBase<LevelDataManager>.Instance().Init();
            Loom.QueueOnMainThread(() =>
            {
                isLoad = true;
            });
        });
        while (!isLoad)
        {
            yield return 0;
        }

        //加载战斗场景
        NotifProgress(90, "准备数据");
        SceneManager.LoadScene("Battle");
        // One frame is yielded after requesting the Battle scene, before the first page is loaded
        // into it.
        yield return 0;

        LoadLevel(true);

        SingleBase<CoinFlyManager>.Instance().Init();

        NotifProgress(100);
        FUIManager.DisposeIF(FUIInterfaceId.Cover);
        FUIManager.ShowIF(FUIInterfaceId.Main);

        yield return 0;

        // The cover package is removed one frame after the cover interface is disposed.
        UIPackage.RemovePackage("UI/FengMian");

        Statistics.LoadMainResFinish();
    }

    /// <summary>
    /// Builds the page key from the level's loadId and the 1-based page. For example, loadId 5 at
    /// page 0 gives "5_1". first chooses a full load over loading the next page's data.
    /// </summary>
    public static void LoadLevel(bool first)
    {
        int loadId = SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level).loadId;
        int page_num = UserDataManager.User.page + 1;

        if (first)
        {
            SingleBase<TerrainDataManager>.Instance().LoadLevelData(loadId + "_" + page_num);
        }
        else
        {
            SingleBase<TerrainDataManager>.Instance().LoadNextLevelData(loadId + "_" + page_num);
        }
        Debug.Log("进入下一阶段: levelId=" + loadId + "_" + page_num);
    }

    public static string CurLevelName()
    {
        int loadId = SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level).loadId;
        int page_num = UserDataManager.User.page + 1;

        // Same key as LoadLevel with a "level_" prefix, for example "level_5_1".
        return "level_" + loadId + "_" + page_num;
    }

    /// <summary>
    /// Falls back to 0 when the current level has no info.
    /// </summary>
    public static int CurLevelSceneType()
    {
        LevelInfoPO levelInfoPO = SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level);
        if (levelInfoPO != null)
        {
            return levelInfoPO.sceneType;
        }
        return 0;
    }

    public static void ShowAutoTip(string tip)
    {
        // An empty tip opens no window.
        if (tip.Equals(""))
        {
            return;
        }
        SingleBase<FUIPopupManager>.Instance().CustomCreateWindow(FUIWindowId.AutoCloseTipUI, tip);
    }

    public static void ShowWait()
    {
        FUIManager.ShowIF(FUIInterfaceId.Wait);
    }

    public static void HideWait()
    {
        FUIManager.HideIF(FUIInterfaceId.Wait);
    }

    public static void ShowWaitControl()
    {
        FUIManager.ShowIF(FUIInterfaceId.WaitControl);
    }

    public static void HideWaitControl()
    {
        FUIManager.HideIF(FUIInterfaceId.WaitControl);
    }

    /// <summary>
    /// The list order [magazine size, bullets] is what the battle HUD's ResetMagazine reads.
    /// </summary>
    public static void SetUIGunShoot(int magazinenum, int bulletNum)
    {
        ArrayList list = new ArrayList();
        list.Add(magazinenum);
        list.Add(bulletNum);
        NotificationCenter.DefaultCenter().PostNotification("RESET_BULLETCOUNT", list);
    }

    public static void OpenSign()
    {
        // Both the manager and its sign list must exist; otherwise a network-error tip is shown
        // instead.
        if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.GetSignList() != null)
        {
            if (TeldanexRedPacketManager.Instance.CanSignWindowNoAward())
            {
                FUIPopupManager.Show(FUIWindowId.SignInUI);
            }
            else
            {
                ShowAutoTip("签到活动已经结束！");
            }
        }
        else
        {
            ShowAutoTip("网络出错，请重新登录再试试！");
        }
    }

    public static void AutoFirstOpenSign()
    {
        AutoEveryDayOpenSign();
    }

    public static void AutoEveryDayOpenSign()
    {
        if (TeldanexRedPacketManager.Instance.CanSignWindowAutoShow())
        {
            SingleBase<TutorialManager>.Instance().Hide_First_Try_RPG_Stack();
            FUIPopupManager.Show(FUIWindowId.SignInUI);
        }
    }

    public static void MainToMoneyMain()
    {
        FUIManager.HideIF(FUIInterfaceId.Main);
        FUIManager.ShowIF(FUIInterfaceId.MoneyMain);
    }

    public static void MainToBattle()
    {
        // The game stage is set before roles are reset and started, and before the battle
        // interface is shown.
        Global.SetGameStage(GameState.Battle);

        SingleBase<RoleManager>.Instance().ResetRoleLife();
        SingleBase<RoleManager>.Instance().StartMove();

        FUIManager.HideIF(FUIInterfaceId.Main);
        FUIManager.ShowIF(FUIInterfaceId.Battle);

        SingleMonoBase<GunManager>.GetInstance().IsShowStart = false;
    }

    public static void BattleToMain()
    {
        Global.SetGameStage(GameState.Main);

        SingleBase<RoleManager>.Instance().StopMove();

        FUIManager.ShowIF(FUIInterfaceId.Main);
        // The battle interface is disposed rather than hidden, so the next battle builds a fresh
        // one.
        FUIManager.DisposeIF(FUIInterfaceId.Battle);
    }

    public static void BattleToWin()
    {
        FUIManager.DisposeIF(FUIInterfaceId.Battle);
        // Level 1, or shielded red packets, goes straight to the win screen; otherwise a level red
        // packet is shown for the current level.
        if (UserDataManager.User.level == 1 || Global.IsShieldHBao)
        {
            FUIManager.ShowIF(FUIInterfaceId.BattleWin);
        }
        else
        {
            SingleBase<RedPackManager>.Instance().ShowRedPacket(TeldanexRedPacketManager.RedPacketType.level, UserDataManager.User.level);
        }

    }

    public static void BattleWinToMain()
    {
        BattleToMain();
        FUIManager.DisposeIF(FUIInterfaceId.BattleWin);
    }

    /// <summary>
    /// Tweens from the number currently shown to gold. For example, "120" to 200 counts up over
    /// time seconds after delay. Empty or non-numeric text is replaced at once without animation.
    /// </summary>
    public static void SetUpdateGoldAni(GTextField gtext, int gold, float time, float delay = 0f)
    {
        String goldStr = gtext.text;
        int curGold = 0;
        if (!goldStr.Equals(""))
        {
            try
            {
                curGold = int.Parse(goldStr);
            }
            catch (Exception)
            {
                gtext.text = gold + "";
                return;
            }

            GTween.To(curGold, gold, time).SetDelay(delay).OnUpdate((GTweener tween) =>
            {
                gtext.text = (int)tween.value.d + "";
            });
        }
        else
        {
            gtext.text = gold + "";
        }
    }

    /// <summary>
    /// Hides the component and blocks touches, then fades it in after delayTime. Touch is restored
    /// when the fade starts, not when it ends.
    /// </summary>
    public static void SetButtonDelayTime(GComponent com, float delayTime, float fabeTime = 1)
    {
        com.alpha = 0;
        com.touchable = false;
        com.TweenFade(1, fabeTime).SetDelay(delayTime).OnStart(() =>
        {
            com.touchable = true;
        });

    }

}
