using System.Collections;
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// Popups: single windows over the interfaces (their rows' sorting orders are higher). Show opens
/// one at once, reusing it while it is open; Close disposes it, after its OUT transition if asked.
/// </summary>
public class FUIPopupManager : SingleBase<FUIPopupManager>
{
	/// <summary>
	/// Open popups in the order shown.
	/// </summary>
	private List<FUIWindowBase> _windows = new List<FUIWindowBase>();

	public static void Show(FUIWindowId id, object param = null)
	{
		Instance().Open(id, param);
	}

	public static void Close(FUIWindowBase window, bool isAni = true)
	{
		Instance().Remove(window, isAni);
	}

	public static void Close(FUIWindowId id, bool isAni)
	{
		Instance().Remove(Instance()._windows.Find(w => w.Id == id), isAni);
	}

	private void Open(FUIWindowId id, object param)
	{
		FUIWindowBase window = _windows.Find(w => w.Id == id);
		if (window == null)
		{
			window = FUIWindowBase.Create((int)id, param);
		}
		_windows.Remove(window);
		_windows.Add(window);
		window.Open(param);
	}

	/// <summary>
	/// A window of its own, not tracked: it closes itself (the auto-close tip).
	/// </summary>
	public FUIWindowBase CustomCreateWindow(FUIWindowId id, object param)
	{
		FUIWindowBase window = FUIWindowBase.Create((int)id, param);
		window.Open(param);
		return window;
	}

	/// <summary>
	/// The last shown popup whose row takes the focus (the tutorial overlay does not).
	/// </summary>
	public FUIWindowBase GetTopControlWindow()
	{
		return _windows.FindLast(w => w.po.focus != 0);
	}

	private void Remove(FUIWindowBase window, bool isAni)
	{
		if (!_windows.Remove(window))
		{
			return;
		}
		Transition transition = isAni ? window.component.GetTransition("OUT") : null;
		if (transition == null)
		{
			window.DisposeWindow();
			return;
		}
		window.component.touchable = false;
		transition.Play(window.DisposeWindow);
	}

	/// <summary>
	/// No per-frame work: a closed popup is disposed when its OUT transition ends.
	/// </summary>
	public IEnumerator Update()
	{
		yield break;
	}
}
