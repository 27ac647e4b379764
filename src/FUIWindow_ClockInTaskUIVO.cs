/*
 * Shows daily clock-in progress. ReStart first hides the panel. It sends no request for users at
 * level 2 or below, or while Global.IsShieldHBao is set. Otherwise it fetches the current clock-in
 * data and fills the panel in the callback, and a null response leaves the panel hidden.
 */
using HongBao;

public class FUIWindow_ClockInTaskUIVO : FUIWindowBase
{
	protected UI_ClockInTaskUI _fui;

	public override void InitOnAwake()
	{
	}

	public override void ReStart()
	{
		_fui.m_com.visible = false;
		if (UserDataManager.User.level <= 2 || Global.IsShieldHBao)
		{
			return;
		}
		TeldanexRedPacketManager.Instance.GetCurClockInData(delegate(TeldanexRedPacketManager.ClockInListRespose data)
		{
			if (data != null)
			{
				_fui.m_com.visible = true;
				int todayCount = TeldanexRedPacketManager.Instance.User.clockin.dktodaynum;
				int target = data.rednum;
				int days = TeldanexRedPacketManager.Instance.User.clockin.dkdays;
				// A day count of zero is shown as day 1.
				if (days == 0)
				{
					days = 1;
				}
				if (todayCount >= target)
				{
					_fui.m_com.m_finishTip.visible = true;
					_fui.m_com.m_dakajindu.visible = false;
					// Clamps the count so the label never exceeds the target. For example, 7
					// clock-ins against a target of 5 shows "5/5".
					todayCount = target;
				}
				else
				{
					_fui.m_com.m_finishTip.visible = false;
					_fui.m_com.m_dakajindu.visible = true;
				}
				_fui.m_com.m_dayCount.SetVar("count", string.Concat(target));
				if (todayCount < target)
				{
					_fui.m_com.m_text1.text = "持续打卡领取现金";
					_fui.m_com.m_daka.m_progress.value = 0.0;
					// Gives a percentage from 0 to 100; for example, 3 of 5 gives 60. The bar is
					// reset to 0 first, so the tween animates up from empty after a 0.5 s delay. A
					// target of 0 with a non-negative count takes the finished branch, so this
					// division never sees zero.
					float percent = (float)todayCount / (float)target * 100f;
					_fui.m_com.m_daka.m_progress.TweenValue(percent, 0.5f).SetDelay(0.5f);
				}
				else
				{
					_fui.m_com.m_daka.m_progress.value = 100.0;
				}
				_fui.m_com.m_daka.m_Text_jindu.text = days + "天";
				_fui.m_com.m_daka.m_Text_day.text = todayCount + "/" + target;
			}
		});
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		var form = HongBao.UI_ClockInTaskUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_ClockInTaskUIVO windowVO = new FUIWindow_ClockInTaskUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_ClockInTaskUI)window;
	}
}
