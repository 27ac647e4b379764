/*
 * Shows a popup whose whole component acts as a button. A click hides the banner, closes the popup
 * and runs the Action passed in as the window param. ReStart shows the banner again.
 */
using System;
using HongBao;

public class FUIWindow_ActivityInfoUIVO : FUIWindowBase
{
	private Action callback;

	protected UI_ActivityInfoUI _fui;

	public override void InitOnAwake()
	{
		// The callback is invoked without a null check, so param must be a non-null Action.
		callback = (Action)param;
		_fui.m_com.onClick.Add(delegate
		{
			ADDataManager.ShowBanner(false);
			FUIPopupManager.Close(this, false);
			callback();
		});
	}

	public override void ReStart()
	{
		ADDataManager.ShowBanner(true);
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		var form = HongBao.UI_ActivityInfoUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_ActivityInfoUIVO windowVO = new FUIWindow_ActivityInfoUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_ActivityInfoUI)window;
	}
}
