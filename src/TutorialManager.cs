/*
 * Tracks which tutorial steps the player has finished in the saved tutorialDatas list, where 0
 * means not yet used and 1 means done, and opens the tutorial popup for steps that are due. Init
 * pads the list to four entries and must run before CheckTutorial or SaveTutorial index it by
 * TutorialType. The red-packet flow is driven by three step flags. The rocket button hint is
 * hidden through a counter, so nested hides need matching resumes.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * 新手引导
 */
public class TutorialManager : SingleBase<TutorialManager>
{
	public void Init()
	{
		List<int> datas = UserDataManager.User.tutorialDatas;
		// A list of exactly four is left unsaved; a shorter one is padded with zeros, e.g. [a, b]
		// becomes [a, b, 0, 0], and then saved.
		if (datas.Count == 4) {
			return;
		}
		for(int i = 0; i < 4; i++) {
			if (datas.Count < i + 1) {
				datas.Add(0);
			}
		}

		UserDataManager.User.tutorialDatas = datas;
		UserDataManager.SaveUser();
	}

	public bool CheckTutorial(TutorialType type)
	{
		return UserDataManager.User.tutorialDatas [(int)type] == 0;
	}

	public void SaveTutorial(TutorialType type)
	{
		List<int> datas = UserDataManager.User.tutorialDatas;
		datas [(int)type] = 1;
		UserDataManager.User.tutorialDatas = datas;
		UserDataManager.SaveUser ();
	}

	private void OpenType(TutorialType type)
	{
		// While Tutorial_On is true the popup is not opened again, but TUTORIAL_OPEN is still
		// posted.
		if (!Tutorial_On) {
			FUIPopupManager.Show (FUIWindowId.TutorialUI, type);
		}
		NotificationCenter.DefaultCenter ().PostNotification ("TUTORIAL_OPEN", type);
	}

	public bool Tutorial_On = false;

	#region 主线领取红包相关
	public void Check_First_Hongbao_Start()
	{
		if (CheckTutorial(TutorialType.First_Get_Hongbao)) {
			HongBaoStep1 = true;
		}
	}

	public void Check_First_Hongbao()
	{
		// Uses non-short-circuit OR; any one of the three step flags opens the popup.
		if (HongBaoStep1 | HongBaoStep2 | HongBaoStep3) {
			OpenType (TutorialType.First_Get_Hongbao);
		}
	}

	public void First_Hongbao_End()
	{
		// Does nothing unless step-three data exists; the step flags are not reset here.
		if (HongBaoStep3Data != null) {
			HongBaoStep3Data.Clear ();
			FUIPopupManager.Close (FUIWindowId.TutorialUI, false);
			Tutorial_On = false;
		}
	}

	public TutorialUIData HongBaoStep3Data;
	public bool HongBaoStep1 = false, HongBaoStep2 = false, HongBaoStep3 = false;
	#endregion

	#region 胜利界面升级武器引导
	public void Check_First_Win_Update()
	{
		TutorialType type = TutorialType.First_Win_Update;
		// The & evaluates both sides; the popup opens only at player level 3 while the step is
		// unused.
		if (CheckTutorial (type) & 
			(UserDataManager.User.level == 3)
		) {
			OpenType (type);
		}
	}
	#endregion

	#region 火箭炮
	/// <summary>
	/// 张开用火箭炮引导
	/// </summary>
	public void Check_First_Try_RPG(bool canTryRock = false)
	{
		// Opens only while the step is unused and no hint exists yet, and only if a rocket trial
		// is allowed by the argument or by full progress.
		if( CheckTutorial(TutorialType.First_Try_RPG) && RPG_Click == null)
		{
			if( canTryRock || UserDataManager.CanTryRocket() )
			{
				OpenType(TutorialType.First_Try_RPG);
			}
		}

		// A marker that a window has hidden through the stack stays hidden until it resumes.
		if( RPG_Click != null && hide_stack == 0 )
		{
			RPG_Click.ui_click.visible = true;
		}
	}

	/// <summary>
	/// Hides without touching hide_stack, so a later Check_First_Try_RPG with an empty stack shows
	/// the hint again.
	/// </summary>
	public void Hide_First_Try_RPG()
	{
		if (RPG_Click != null) {
			RPG_Click.ui_click.visible = false;
		}
	}
	/// <summary>
	/// 给技能按钮加了个栈，防止两个地方同时去操作技能按钮导致混乱
	/// 如玩家已经点击了技能按钮引导界面开始执行技能，
	/// 此时把技能按钮显示设为true，技能引导界面就会把技能按钮设为false
	/// </summary>
	private int hide_stack = 0;
	/// <summary>
	/// Each call adds one hide level; Resume_First_Try_RPG removes one and shows the hint only at
	/// zero, so two hides need two resumes.
	/// </summary>
	public void Hide_First_Try_RPG_Stack()
	{
		if (RPG_Click == null) {
			return;
		}

		hide_stack++;
		RPG_Click.ui_click.visible = false;
	}

	public void Resume_First_Try_RPG()
	{
		if (RPG_Click == null) {
			return;
		}

		// The counter never drops below zero, so extra resumes just show the hint.
		if (hide_stack > 0) {
			hide_stack--;
		}

		if (hide_stack == 0) {
			RPG_Click.ui_click.visible = true;
		}
	}

	public TutorialUIData RPG_Click;
	#endregion
}

/// <summary>
/// Holds the click marker and popup created inside a tutorial UI; disposing clears each reference
/// so it can be created again.
/// </summary>
public class TutorialUIData
{
	public JiaoXue.UI_Click ui_click;
	public JiaoXue.UI_Popup ui_popup;

	public void Clear()
	{
		DisposeClick();
		DisposePopup ();
	}

	public void DisposeClick()
	{
		if (ui_click != null) {
			ui_click.Dispose ();
		}
		ui_click = null;
	}

	public void DisposePopup()
	{
		if (ui_popup != null) {
			ui_popup.Dispose ();
		}
		ui_popup = null;
	}

	public void CreateClick(JiaoXue.UI_TutorialUI _fui, Vector3 pos)
	{
		ui_click = JiaoXue.UI_Click.CreateInstance ();
		_fui.AddChild (ui_click);
		ui_click.position = pos;
	}

	public void CreatePopup(JiaoXue.UI_TutorialUI _fui, Vector3 pos, string str)
	{
		ui_popup = JiaoXue.UI_Popup.CreateInstance ();
		_fui.AddChild (ui_popup);
		ui_popup.position = pos;
		ui_popup.m_text.text = str;
	}

}
