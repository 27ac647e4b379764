/*
 * Runs the offline-earnings popup. CreateWindow builds and wraps the FairyGUI component, ReStart
 * reads the gold amount from param, and the buttons either pay it out or first try a reward video
 * that doubles it. SetWindow must run before InitOnAwake or ReStart, since both read _fui. Closing
 * pays out, shows an interstitial ad, closes the popup and resumes the tutorial, in that order.
 */
using FairyGUI;

public class FUIWindow_OfflineUIVO: FUIWindowBase
{
    int awardGold;
    protected ZhuJieMian.UI_OfflineUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(() =>
        {
            Award();
            ADDataManager.ShowInterstialAd();
            FUIPopupManager.Close(this);
            TutorialManager.Instance().Resume_First_Try_RPG();
        });
        _fui.m_com.m_btn_double.onClick.Add(Double);

        // The cap is divided by 60 with integer division for the hour text, so 150 shows 2.
        int h = ConstantsInfoStatic.OfflineMaxTime / 60;
        _fui.m_com.m_desc.text = "离线收益至多为" + h + "小时";

        UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_close, Global.NEXT_BTN_DELAYTIME, 1);

        Global.ShowUISpine(_fui.m_com, "spine_point", Global.RES_SPINE_ID_COIN, 100);

        ADDataManager.ShowNativeAd(true);
    }

    public override void ReStart()
    {
        awardGold = (int) param;
        _fui.m_com.m_awardGold.m_gold_hd.text = string.Concat(awardGold);
    }

    void Award()
    {
        CoinFlyManager.Instance().UISpawnGold(_fui.m_com.m_gold_point, goldRatio);
        UserDataManager.AddCurrency(CurrencyType.gold, awardGold);
        UserDataManager.SaveCurrency();
    }

    /// <summary>
    /// Multiplier passed to the coin-fly effect; it starts at 2 and doubles along with the gold on
    /// each successful video.
    /// </summary>
    private int goldRatio = 2;
    void Double()
    {
        UIUtils.ShowWait();
        Statistics.ClickOfflineDoubleVideoAward();
        ADDataManager.ShowRewardVideo((result,desc)=>
        {
            UIUtils.HideWait();
            // Only result 1 counts as success; the double button is then hidden, so 300 gold
            // becomes 600 through it once.
            if(result == 1)
            {
                goldRatio *= 2;
                awardGold *= 2;
                _fui.m_com.m_awardGold.m_gold_hd.text = string.Concat(awardGold);
                _fui.m_com.m_btn_double.visible = false;
                Statistics.OfflineDoubleVideoAwardSucceed();
            }
            else
            {
                UIUtils.ShowAutoTip("播放失败!");
            }
        });
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        var window = ZhuJieMian.UI_OfflineUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_OfflineUIVO windowVO = new FUIWindow_OfflineUIVO();
        windowVO.SetWindow(window);
        return windowVO;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_OfflineUI) window;
    }
}
