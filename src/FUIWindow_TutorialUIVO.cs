/*
 * Runs a tutorial overlay driven by TUTORIAL_OPEN notifications, each carrying a TutorialType.
 * UpdateType starts a step only when its type has no entry in tutorialDatas, and the red-packet
 * tutorial advances through three steps using TutorialManager's HongBaoStep flags. Each step
 * builds a TutorialUIData hint and stores it under its type. SaveType persists a finished step and
 * CleanType clears its hint; when tutorialDatas becomes empty the window closes and Tutorial_On is
 * reset.
 */
using JiaoXue;
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class FUIWindow_TutorialUIVO : FUIWindowBase
{
	protected UI_TutorialUI _fui;

	public override void InitOnAwake()
	{
		// Set on creation and cleared only in Close.
		SingleBase<TutorialManager>.Instance().Tutorial_On = true;
		NotificationCenter.DefaultCenter().AddObserver(this, delegate(Notification notif)
		{
			this.UpdateType((TutorialType)notif.Object);
		}, "TUTORIAL_OPEN");
	}

	private void UpdateType(TutorialType type)
	{
		switch (type)
		{
		case TutorialType.First_Win_Update:
			if (this.tutorialDatas.ContainsKey(type))
			{
				break;
			}
			// The win-update step hides the rocket hint, and its completion resumes it; the rocket
			// step is refused while a win-update entry is open.
			SingleBase<TutorialManager>.Instance().Hide_First_Try_RPG();
			this.First_Win_Update(type);
			return;
		case TutorialType.First_Try_RPG:
			if (this.tutorialDatas.ContainsKey(type) || this.tutorialDatas.ContainsKey(TutorialType.First_Win_Update))
			{
				break;
			}
			this.First_Try_RPG(type);
			return;
		case TutorialType.First_Get_Hongbao:
			if (!this.tutorialDatas.ContainsKey(type))
			{
				// Each step clears its own flag and sets the next: step 1 sets HongBaoStep2, step
				// 2 sets HongBaoStep3, so the next TUTORIAL_OPEN for this type, after the previous
				// entry was removed, runs the following step.
				if (SingleBase<TutorialManager>.Instance().HongBaoStep2)
				{
					this.First_Get_Hongbao_Step2(type);
				}
				else if (SingleBase<TutorialManager>.Instance().HongBaoStep3)
				{
					this.First_Get_Hongbao_Step3(type);
				}
				else
				{
					this.First_Get_Hongbao(type);
				}
			}
			break;
		default:
			return;
		}
	}

	private void First_Get_Hongbao(TutorialType type)
	{
		SingleBase<TutorialManager>.Instance().HongBaoStep1 = false;
		this._fui.m_mask.visible = true;
		this._fui.m_btn_hongbao.visible = true;
		// onClick.Set replaces any earlier handler, so running the step again does not stack
		// handlers; step 1 only clears its entry and does not save the tutorial.
		this._fui.m_btn_hongbao.onClick.Set(delegate()
		{
			this._fui.m_btn_hongbao.visible = false;
			this._fui.m_mask.visible = false;
			this.CleanType(type);
			NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", type);
		});
		TutorialUIData tutorialUIData = new TutorialUIData();
		tutorialUIData.CreateClick(this._fui, this._fui.m_btn_hongbao.position);
		this.tutorialDatas.Add(type, tutorialUIData);
		SingleBase<TutorialManager>.Instance().HongBaoStep2 = true;
	}

	private void First_Get_Hongbao_Step2(TutorialType type)
	{
		SingleBase<TutorialManager>.Instance().HongBaoStep2 = false;
		this._fui.m_mask.visible = true;
		this._fui.m_btn_tixian.visible = true;
		// Step 2 is the one that persists the red-packet tutorial through SaveType.
		this._fui.m_btn_tixian.onClick.Set(delegate()
		{
			this._fui.m_btn_tixian.visible = false;
			this._fui.m_mask.visible = false;
			this.SaveType(type);
			NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", type);
		});
		TutorialUIData tutorialUIData = new TutorialUIData();
		tutorialUIData.CreateClick(this._fui, this._fui.m_btn_tixian.position);
		this.tutorialDatas.Add(type, tutorialUIData);
		SingleBase<TutorialManager>.Instance().HongBaoStep3 = true;
	}

	/// <summary>
	/// Step 3 adds no completion handler here; its hint is handed to TutorialManager through
	/// HongBaoStep3Data.
	/// </summary>
	private void First_Get_Hongbao_Step3(TutorialType type)
	{
		SingleBase<TutorialManager>.Instance().HongBaoStep3 = false;
		TutorialUIData tutorialUIData = new TutorialUIData();
		tutorialUIData.CreateClick(this._fui, this._fui.m_pos_hongbao_tixian.position);
		this.tutorialDatas.Add(type, tutorialUIData);
		SingleBase<TutorialManager>.Instance().HongBaoStep3Data = tutorialUIData;
	}

	private void First_Win_Update(TutorialType type)
	{
		this._fui.m_mask.visible = true;
		this._fui.m_btn_update.visible = true;
		// FUIWindow_MainUIVO.UpdateDamage fills the button before it is shown.
		FUIWindow_MainUIVO.UpdateDamage(this._fui.m_btn_update);
		this._fui.m_btn_update.onClick.Set(delegate()
		{
			this._fui.m_mask.visible = false;
			this._fui.m_btn_update.visible = false;
			NotificationCenter.DefaultCenter().PostNotification("TUTORIAL_UI", type);
			this.SaveType(type);
			SingleBase<TutorialManager>.Instance().Resume_First_Try_RPG();
		});
		TutorialUIData tutorialUIData = new TutorialUIData();
		tutorialUIData.CreateClick(this._fui, this._fui.m_btn_update.position);
		// The win step adds a popup at m_pos_first_win with the Tutorial_first_win text as well as
		// the click hint.
		tutorialUIData.CreatePopup(this._fui, this._fui.m_pos_first_win.position, ConstantsInfoStatic.Tutorial_first_win);
		this.tutorialDatas.Add(type, tutorialUIData);
	}

	private void First_Try_RPG(TutorialType type)
	{
		// The RPG step finishes only when a CHANGE_GUN notification arrives whose first element
		// equals Global.RES_ID_ROCKET. Any other gun id leaves the step open.
		NotificationCenter.DefaultCenter().AddObserver(this, delegate(Notification notif)
		{
			if ((int)((ArrayList)notif.Object)[0] == Global.RES_ID_ROCKET)
			{
				SingleBase<TutorialManager>.Instance().RPG_Click = null;
				this.SaveType(type);
			}
		}, "CHANGE_GUN");
		TutorialUIData tutorialUIData = new TutorialUIData();
		tutorialUIData.CreateClick(this._fui, this._fui.m_pos_first_rpg.position);
		this.tutorialDatas.Add(type, tutorialUIData);
		// The hint is also published as RPG_Click, which the CHANGE_GUN handler clears when the
		// rocket is chosen.
		SingleBase<TutorialManager>.Instance().RPG_Click = tutorialUIData;
	}

	private void SaveType(TutorialType type)
	{
		// Persisting comes before cleanup because CleanType may close the window.
		SingleBase<TutorialManager>.Instance().SaveTutorial(type);
		this.CleanType(type);
	}

	private void CleanType(TutorialType type)
	{
		TutorialUIData tutorialUIData;
		// The entry is removed even if its value is null; Remove on a missing key does nothing,
		// and an empty dictionary still closes the window.
		if (this.tutorialDatas.TryGetValue(type, out tutorialUIData) && tutorialUIData != null)
		{
			tutorialUIData.Clear();
		}
		this.tutorialDatas.Remove(type);
		if (this.tutorialDatas.Count == 0)
		{
			this.Close();
		}
	}

	private void Close()
	{
		FUIPopupManager.Close(this, false);
		SingleBase<TutorialManager>.Instance().Tutorial_On = false;
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/JiaoXue");
		UI_TutorialUI form = UI_TutorialUI.CreateInstance();
		GRoot.inst.AddChild(form);
		FUIWindow_TutorialUIVO windowVO = new FUIWindow_TutorialUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		this._fui = (UI_TutorialUI)window;
	}

	/// <summary>
	/// One entry per active step; the ContainsKey checks in UpdateType keep Dictionary.Add from
	/// throwing on a duplicate key.
	/// </summary>
	private Dictionary<TutorialType, TutorialUIData> tutorialDatas = new Dictionary<TutorialType, TutorialUIData>();
}
