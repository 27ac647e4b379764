using System.Collections;
using HongBao;

/// <summary>
/// The amount a red packet gave; param is [RedPacketType, amount in cents (float), packet id].
/// For the new-player packet it also carries the red-packet tutorial to the money screen.
/// </summary>
public class FUIWindow_RedPacketDetailsUIVO : FUIWindowBase
{
	protected UI_RedPacketDetailsUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_btn_close.onClick.Add(delegate
		{
			FUIPopupManager.Close(this);
		});
		NotificationCenter.DefaultCenter().AddObserver(this, OnTutorial, "TUTORIAL_UI");
	}

	public override void ReStart()
	{
		ArrayList arrayList = (ArrayList)param;
		_fui.m_com.m_money.text = SingleBase<RedPackManager>.Instance().CoverMoney((float)arrayList[1]) + "元";
		if ((TeldanexRedPacketManager.RedPacketType)arrayList[0] == TeldanexRedPacketManager.RedPacketType.newPeople)
		{
			// Step 1 points at the accept button.
			SingleBase<TutorialManager>.Instance().Check_First_Hongbao();
		}
	}

	/// <summary>
	/// Step 1 done: the popup steps aside for step 2 on the main menu's tixian button. Step 2
	/// done: it closes and the money screen opens, where step 3 runs.
	/// </summary>
	private void OnTutorial(Notification notif)
	{
		if ((TutorialType)notif.Object != TutorialType.First_Get_Hongbao)
		{
			return;
		}
		if (SingleBase<TutorialManager>.Instance().HongBaoStep2)
		{
			Hide();
			SingleBase<TutorialManager>.Instance().Check_First_Hongbao();
			return;
		}
		FUIPopupManager.Close(this, false);
		UIUtils.MainToMoneyMain();
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		var form = UI_RedPacketDetailsUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_RedPacketDetailsUIVO windowVO = new FUIWindow_RedPacketDetailsUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_RedPacketDetailsUI)window;
	}
}
