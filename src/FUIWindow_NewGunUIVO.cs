/*
 * Runs a popup that presents a gun taken from the window parameter, with its name, picture,
 * description and three stat bars. It also shows a gold counter that follows currency updates. Its
 * param holds a gun id and an optional continuation. With a continuation, the user can close the
 * popup or watch a video to get the gun. Without one, a direct button grants it. Getting the gun
 * marks it owned, equips it, and then closes through OnClose, which also runs the continuation.
 */
using System;
using System.Collections;
using FairyGUI;
using UnityEngine;


public class FUIWindow_NewGunUIVO : FUIWindowBase
{
    private GunInfoPO _curGun;
    private int _curIndex;
    private Action _nextAction;

    protected ZhuJieMian.UI_NewGunUI _fui;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_back.onClick.Add(OnClose);
        _fui.m_com.m_btn_change.onClick.Add(GetGun);
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateCurrency, "update_currency");
        UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_back, Global.NEXT_BTN_DELAYTIME);
    }

    /// <summary>
    /// param must be an ArrayList of [gun id, Action or null]; other shapes throw on the casts.
    /// </summary>
    public override void ReStart()
    {
        ArrayList arrayList = (ArrayList)param;

        int id = (int)arrayList[0];
        _nextAction = (Action)arrayList[1];
        // The presence of a continuation chooses the buttons: back and video with one, the direct
        // change button without.
        _fui.m_com.m_btn_back.visible = _nextAction != null;
        _fui.m_com.m_btn_get_vido.visible = _nextAction != null;
        _fui.m_com.m_btn_change.visible = _nextAction == null;

        // Also fills _curIndex through the out parameter; UpdateCurGun skips all fields when no
        // gun info is found.
        _curGun = SingleBase<GunDataManager>.Instance().GetInfo(id, out _curIndex);
        _fui.m_com.m_goldbar.m_gold.text = "";
        UpdateCurrency(null);
        UpdateCurGun();

        _fui.m_com.m_spine_point1.visible = false;
        _fui.m_com.m_spine_point2.visible = true;
        Global.ShowUISpine(_fui.m_com, "spine_point2", Global.RES_SPINE_ID_NEW_GUN2, 100);

        ADDataManager.ShowNativeAd(true);
    }

    private void UpdateCurGun()
    {
        if (_curGun != null)
        {
            _fui.m_com.m_name.text = _curGun.name;
            _fui.m_com.m_gun.icon = UIPackage.GetItemURL("枪械库", _curGun.icon_bar_bg);

            UserGun gunData = UserDataManager.GetGunData(_curGun.id);
            _fui.m_com.m_miaoshu.text = _curGun.des;

            // Each bar maps a stat level to a 0–100 range by dividing by Global.MAX_DEFLEVEL and
            // scaling by 100.
            _fui.m_com.m_bar_atk.m_bar.value = gunData.attr[1] / Global.MAX_DEFLEVEL * 100;
            _fui.m_com.m_bar_zdl.m_bar.value = gunData.attr[2] / Global.MAX_DEFLEVEL * 100;
            _fui.m_com.m_bar_jdx.m_bar.value = gunData.attr[3] / Global.MAX_DEFLEVEL * 100;

            _fui.m_com.m_btn_get_vido.onClick.Add(VoideGet);
        }
    }

    private void VoideGet()
    {
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            if (result == 1)
            {
                GetGun();
                Statistics.UnLockGun(_curGun.id, false);
            }
            else
            {
                UIUtils.ShowAutoTip("播放失败!");
            }
        });
    }

    private void GetGun()
    {
        // Ownership is saved before the gun is equipped, and closing follows so the continuation
        // runs afterwards.
        UserDataManager.SetOwnedGun(_curGun.id);
        SingleMonoBase<GunManager>.GetInstance().ChangeGun(_curGun.id);
        OnClose();
    }

    private void UpdateCurrency(Notification notify = null)
    {
        UIUtils.SetUpdateGoldAni(_fui.m_com.m_goldbar.m_gold, UserDataManager.GetCurrency(CurrencyType.gold), 0.3f);
    }

    /// <summary>
    /// Posts ui_get_new_gun before running the continuation and closing the popup, so listeners
    /// hear of it even on the back button.
    /// </summary>
    private void OnClose()
    {
        NotificationCenter.DefaultCenter().PostNotification("ui_get_new_gun");
        if (_nextAction != null)
        {
            _nextAction();
        }
        FUIPopupManager.Close(this);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_NewGunUI newGunUI = ZhuJieMian.UI_NewGunUI.CreateInstance();
        GRoot.inst.AddChild(newGunUI);

        FUIWindow_NewGunUIVO windowVO = new FUIWindow_NewGunUIVO();
        windowVO.SetWindow(newGunUI);
        return windowVO;
    }

    override public void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = (ZhuJieMian.UI_NewGunUI)window;
    }

}
