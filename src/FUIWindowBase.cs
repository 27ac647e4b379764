using System;
using FairyGUI;

/// <summary>
/// Base of every FUIWindow_&lt;name&gt;VO: one UIWindowPO row and the component its CreateWindow
/// built. InitOnAwake runs once after creation, ReStart on every opening, each with param set.
/// </summary>
public class FUIWindowBase
{
	public FUIWindowId Id;
	public UIWindowPO po;
	public object param;
	public GComponent component { get; private set; }

	public virtual void SetWindow(GComponent window)
	{
		component = window;
	}

	public virtual void InitOnAwake()
	{
	}

	public virtual void ReStart()
	{
	}

	/// <summary>
	/// The window's own observers go with it; its components remove theirs in Dispose.
	/// </summary>
	public virtual void DisposeWindow()
	{
		NotificationCenter.DefaultCenter().RemoveObserver(this);
		component.Dispose();
	}

	/// <summary>
	/// The Android back key on this window.
	/// </summary>
	protected virtual void PressBLogic()
	{
	}

	public void PressB()
	{
		PressBLogic();
	}

	public void Open(object param)
	{
		this.param = param;
		component.visible = true;
		ReStart();
	}

	public void Hide()
	{
		component.visible = false;
	}

	/// <summary>
	/// Creates the window of a UIWindowPO row through FUIWindow_&lt;name&gt;VO.CreateWindow() and
	/// runs InitOnAwake; the caller opens it.
	/// </summary>
	public static FUIWindowBase Create(int id, object param)
	{
		UIWindowPO po = PropertyManager.GetValue<UIWindowPO>(id);
		FUIWindowBase window = (FUIWindowBase)Type.GetType("FUIWindow_" + po.name + "VO").GetMethod("CreateWindow").Invoke(null, null);
		window.Id = (FUIWindowId)id;
		window.po = po;
		window.component.sortingOrder = po.sortingOrder;
		window.param = param;
		window.InitOnAwake();
		return window;
	}
}
