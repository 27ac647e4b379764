/*
 * Each class below adds no members. It only gives one package item a concrete type that code can
 * cast to, such as UI_Com_daka's m_progress, and it takes all its behaviour from GComponent,
 * GButton or GProgressBar.
 */
namespace HongBao
{
	using FairyGUI;

	// Items of the 红包 package that HongBaoBinder registers and nothing binds children of.

	public class UI_ProgressBar1 : GProgressBar
	{
	}

	public class UI_GetMoneyListUI : GComponent
	{
	}

	public class UI_GetMoneyListCom : GComponent
	{
	}

	public class UI_GetMoneyRecord : GComponent
	{
	}

	public class UI_GetMoneyRecordCom : GComponent
	{
	}

	public class UI_Com_Tixian_List : GComponent
	{
	}

	public class UI_Com_Tixian_Prog : GComponent
	{
	}

	public class UI_Com_Tixian_Cond : GComponent
	{
	}

	public class UI_Com_Tixian_Disc : GComponent
	{
	}

	public class UI_Com_tixian_item : GComponent
	{
	}

	public class UI_Com_tixianfuzhi_1 : GComponent
	{
	}

	public class UI_Com_tixianfuzhi_2 : GComponent
	{
	}

	/// <summary>
	/// Deriving from GButton gives these items onClick and button states without any code here.
	/// </summary>
	public class UI_Btn_xianetixian : GButton
	{
	}

	public class UI_Btn_tixianjilu : GButton
	{
	}

	public class UI_InviteFriendUI : GComponent
	{
	}

	public class UI_InviteFriendCom : GComponent
	{
	}

	public class UI_InvitationCodeUI : GComponent
	{
	}

	public class UI_InvitationCodeCom : GComponent
	{
	}

	public class UI_Com_yq_head : GComponent
	{
	}

	public class UI_Com_yq_head_mask : GComponent
	{
	}

	public class UI_Com_tx_head : GComponent
	{
	}

	public class UI_Com_tx_head_mask : GComponent
	{
	}
}
