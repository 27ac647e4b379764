/*
 * Shows the achievement list window. InitOnAwake wires the back button and an "ACHIEVEMENT_STATE"
 * observer, and both lead into Refresh, which rebuilds one row per sorted achievement. SetWindow
 * must run before InitOnAwake, since it sets _fui.
 */
using System.Collections.Generic;

public class FUIWindow_AchievementUIVO : FUIWindowBase
{
	protected ChengJiu.UI_AchievementUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_btn_back.onClick.Add(delegate
		{
			FUIPopupManager.Close(this, false);
			ADDataManager.ShowBanner(false);
			SingleBase<TutorialManager>.Instance().Resume_First_Try_RPG();
		});
		NotificationCenter.DefaultCenter().AddObserver(this, delegate
		{
			Refresh();
		}, "ACHIEVEMENT_STATE");
		Refresh();
	}

	public void Refresh()
	{
		// Disposes every existing row (index 0 through the end), so repeated notifications never
		// stack duplicate rows.
		_fui.m_list.RemoveChildren(0, -1, true);
		List<AchievementInfoPO> sortedInfos = AchievementUtils.GetSortedInfos();
		for (int i = 0; i < sortedInfos.Count; i++)
		{
			ChengJiu.UI_Com_list item = ChengJiu.UI_Com_list.CreateInstance();
			_fui.m_list.AddChild(item);
			// Each row is attached to the list before it is initialised with its achievement.
			item.Init(sortedInfos[i]);
		}
		ADDataManager.ShowBanner(true);
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/ChengJiu");
		var form = ChengJiu.UI_AchievementUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_AchievementUIVO windowVO = new FUIWindow_AchievementUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (ChengJiu.UI_AchievementUI)window;
	}
}
