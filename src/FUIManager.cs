using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interfaces: whole screens, each the windows of its UIInterfacePO row. ShowIF builds them on
/// first use and opens them; the callers hide or dispose the screen they leave.
/// </summary>
public class FUIManager : SingleBase<FUIManager>
{
	private Dictionary<FUIInterfaceId, List<FUIWindowBase>> _interfaces = new Dictionary<FUIInterfaceId, List<FUIWindowBase>>();

	/// <summary>
	/// Interfaces on screen in the order shown; the last is the current one.
	/// </summary>
	private List<FUIInterfaceId> _shown = new List<FUIInterfaceId>();

	public static void ShowIF(FUIInterfaceId id, object param = null)
	{
		Instance().Show(id, param);
	}

	public static void HideIF(FUIInterfaceId id)
	{
		Instance().Hide(id, false);
	}

	public static void DisposeIF(FUIInterfaceId id)
	{
		Instance().Hide(id, true);
	}

	private void Show(FUIInterfaceId id, object param)
	{
		List<FUIWindowBase> windows;
		if (!_interfaces.TryGetValue(id, out windows))
		{
			windows = new List<FUIWindowBase>();
			_interfaces.Add(id, windows);
			foreach (int windowId in PropertyManager.GetValue<UIInterfacePO>((int)id).windowIds)
			{
				windows.Add(FUIWindowBase.Create(windowId, param));
			}
		}
		_shown.Remove(id);
		_shown.Add(id);
		foreach (FUIWindowBase window in windows)
		{
			window.Open(param);
		}
	}

	private void Hide(FUIInterfaceId id, bool dispose)
	{
		List<FUIWindowBase> windows;
		if (!_interfaces.TryGetValue(id, out windows))
		{
			return;
		}
		_shown.Remove(id);
		if (dispose)
		{
			_interfaces.Remove(id);
		}
		foreach (FUIWindowBase window in windows)
		{
			if (dispose)
			{
				window.DisposeWindow();
			}
			else
			{
				window.Hide();
			}
		}
	}

	public FUIInterfaceId GetCurInterface()
	{
		return _shown.Count > 0 ? _shown[_shown.Count - 1] : FUIInterfaceId.InterfaceId_Invalid;
	}

	/// <summary>
	/// Per frame: the back key goes to the top focus popup, else to the current interface's first
	/// (main) window.
	/// </summary>
	public IEnumerator Update()
	{
		while (true)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				FUIWindowBase window = SingleBase<FUIPopupManager>.Instance().GetTopControlWindow();
				List<FUIWindowBase> windows;
				if (window == null && _interfaces.TryGetValue(GetCurInterface(), out windows))
				{
					window = windows[0];
				}
				if (window != null)
				{
					window.PressB();
				}
			}
			yield return null;
		}
	}
}
