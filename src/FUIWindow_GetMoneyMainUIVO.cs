using HongBao;

/// <summary>
/// The money (tixian) screen, the MoneyMain interface's main window: the balance and the
/// service's withdraw options. The clock-in panel is the interface's other window.
/// </summary>
public class FUIWindow_GetMoneyMainUIVO : FUIWindowBase
{
	protected UI_GetMoneyMainUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_btn_back.onClick.Add(PressBLogic);
	}

	public override void ReStart()
	{
		_fui.m_com.m_money.text = SingleBase<RedPackManager>.Instance().GetUIAllMoney() + "元";
		_fui.m_com.m_list.RemoveChildrenToPool();
		foreach (TeldanexRedPacketManager.WithdrawListRespose po in TeldanexRedPacketManager.Instance.GetWithdrawList())
		{
			UI_hongbaolist_item item = (UI_hongbaolist_item)_fui.m_com.m_list.AddItemFromPool();
			item.SetItem(po);
			item.onClick.Set(delegate
			{
				Select(item);
			});
		}
		// Step 3 of the red-packet tutorial, after step 2's click brought the player here.
		if (SingleBase<TutorialManager>.Instance().HongBaoStep3)
		{
			SingleBase<TutorialManager>.Instance().Check_First_Hongbao();
		}
	}

	private void Select(UI_hongbaolist_item item)
	{
		SingleBase<TutorialManager>.Instance().First_Hongbao_End();
		for (int i = 0; i < _fui.m_com.m_list.numChildren; i++)
		{
			UI_hongbaolist_item other = (UI_hongbaolist_item)_fui.m_com.m_list.GetChildAt(i);
			if (!other.isLock)
			{
				other.UnSelect();
			}
		}
		item.Select();
	}

	protected override void PressBLogic()
	{
		SingleBase<TutorialManager>.Instance().First_Hongbao_End();
		FUIManager.ShowIF(FUIInterfaceId.Main);
		FUIManager.HideIF(FUIInterfaceId.MoneyMain);
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		var form = UI_GetMoneyMainUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_GetMoneyMainUIVO windowVO = new FUIWindow_GetMoneyMainUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_GetMoneyMainUI)window;
	}
}
