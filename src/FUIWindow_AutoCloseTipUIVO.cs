/*
 * Shows a transient tip with the string passed as param. The window disposes itself one second
 * after each ReStart, timed on the shared coroutine runner.
 */
using System.Collections;
using UnityEngine;

public class FUIWindow_AutoCloseTipUIVO : FUIWindowBase
{
	protected AllGlobal.UI_AutoCloseTipUI _fui;

	public override void InitOnAwake()
	{
		// param is cast directly, so anything but a string throws InvalidCastException.
		string text = (string)param;
		_fui.m_tips.visible = true;
		_fui.m_text.text = text;
	}

	public override void ReStart()
	{
		// Each ReStart starts a new one-second timer.
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayTime());
	}

	private IEnumerator DelayTime()
	{
		yield return new WaitForSeconds(1f);
		DisposeWindow();
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/AllGlobal");
		var form = AllGlobal.UI_AutoCloseTipUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_AutoCloseTipUIVO fuiBase = new FUIWindow_AutoCloseTipUIVO();
		fuiBase.SetWindow(form);
		return fuiBase;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (AllGlobal.UI_AutoCloseTipUI)window;
	}
}
