namespace HongBao
{
	using FairyGUI;

	// Items of the 红包 package that HongBaoBinder registers and nothing binds children of.

	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://4e681sndwmrb1y";

		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("红包","ProgressBar1");
		}
	}

	public class UI_GetMoneyListUI : GComponent
	{
		public const string URL = "ui://4e681sndjqzy6";

		public static UI_GetMoneyListUI CreateInstance()
		{
			return (UI_GetMoneyListUI)UIPackage.CreateObject("红包","GetMoneyListUI");
		}
	}

	public class UI_GetMoneyListCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzy7";

		public static UI_GetMoneyListCom CreateInstance()
		{
			return (UI_GetMoneyListCom)UIPackage.CreateObject("红包","GetMoneyListCom");
		}
	}

	public class UI_GetMoneyRecord : GComponent
	{
		public const string URL = "ui://4e681sndjqzy8";

		public static UI_GetMoneyRecord CreateInstance()
		{
			return (UI_GetMoneyRecord)UIPackage.CreateObject("红包","GetMoneyRecord");
		}
	}

	public class UI_GetMoneyRecordCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzy9";

		public static UI_GetMoneyRecordCom CreateInstance()
		{
			return (UI_GetMoneyRecordCom)UIPackage.CreateObject("红包","GetMoneyRecordCom");
		}
	}

	public class UI_Com_Tixian_List : GComponent
	{
		public const string URL = "ui://4e681sndyp7g2s";

		public static UI_Com_Tixian_List CreateInstance()
		{
			return (UI_Com_Tixian_List)UIPackage.CreateObject("红包","Com_Tixian_List");
		}
	}

	public class UI_Com_Tixian_Prog : GComponent
	{
		public const string URL = "ui://4e681sndyp7g2v";

		public static UI_Com_Tixian_Prog CreateInstance()
		{
			return (UI_Com_Tixian_Prog)UIPackage.CreateObject("红包","Com_Tixian_Prog");
		}
	}

	public class UI_Com_Tixian_Cond : GComponent
	{
		public const string URL = "ui://4e681sndambp2z";

		public static UI_Com_Tixian_Cond CreateInstance()
		{
			return (UI_Com_Tixian_Cond)UIPackage.CreateObject("红包","Com_Tixian_Cond");
		}
	}

	public class UI_Com_Tixian_Disc : GComponent
	{
		public const string URL = "ui://4e681sndambp30";

		public static UI_Com_Tixian_Disc CreateInstance()
		{
			return (UI_Com_Tixian_Disc)UIPackage.CreateObject("红包","Com_Tixian_Disc");
		}
	}

	public class UI_Com_tixian_item : GComponent
	{
		public const string URL = "ui://4e681sndqmgi15";

		public static UI_Com_tixian_item CreateInstance()
		{
			return (UI_Com_tixian_item)UIPackage.CreateObject("红包","Com_tixian_item");
		}
	}

	public class UI_Com_tixianfuzhi_1 : GComponent
	{
		public const string URL = "ui://4e681sndwmrb2f";

		public static UI_Com_tixianfuzhi_1 CreateInstance()
		{
			return (UI_Com_tixianfuzhi_1)UIPackage.CreateObject("红包","Com_tixianfuzhi_1");
		}
	}

	public class UI_Com_tixianfuzhi_2 : GComponent
	{
		public const string URL = "ui://4e681sndwmrb2i";

		public static UI_Com_tixianfuzhi_2 CreateInstance()
		{
			return (UI_Com_tixianfuzhi_2)UIPackage.CreateObject("红包","Com_tixianfuzhi_2");
		}
	}

	public class UI_Btn_xianetixian : GButton
	{
		public const string URL = "ui://4e681sndwmrb2e";

		public static UI_Btn_xianetixian CreateInstance()
		{
			return (UI_Btn_xianetixian)UIPackage.CreateObject("红包","Btn_xianetixian");
		}
	}

	public class UI_Btn_tixianjilu : GButton
	{
		public const string URL = "ui://4e681sndqmgio";

		public static UI_Btn_tixianjilu CreateInstance()
		{
			return (UI_Btn_tixianjilu)UIPackage.CreateObject("红包","Btn_tixianjilu");
		}
	}

	public class UI_InviteFriendUI : GComponent
	{
		public const string URL = "ui://4e681sndjqzya";

		public static UI_InviteFriendUI CreateInstance()
		{
			return (UI_InviteFriendUI)UIPackage.CreateObject("红包","InviteFriendUI");
		}
	}

	public class UI_InviteFriendCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzyb";

		public static UI_InviteFriendCom CreateInstance()
		{
			return (UI_InviteFriendCom)UIPackage.CreateObject("红包","InviteFriendCom");
		}
	}

	public class UI_InvitationCodeUI : GComponent
	{
		public const string URL = "ui://4e681sndjqzy4";

		public static UI_InvitationCodeUI CreateInstance()
		{
			return (UI_InvitationCodeUI)UIPackage.CreateObject("红包","InvitationCodeUI");
		}
	}

	public class UI_InvitationCodeCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzy5";

		public static UI_InvitationCodeCom CreateInstance()
		{
			return (UI_InvitationCodeCom)UIPackage.CreateObject("红包","InvitationCodeCom");
		}
	}

	public class UI_Com_yq_head : GComponent
	{
		public const string URL = "ui://4e681sndwmrb2o";

		public static UI_Com_yq_head CreateInstance()
		{
			return (UI_Com_yq_head)UIPackage.CreateObject("红包","Com_yq_head");
		}
	}

	public class UI_Com_yq_head_mask : GComponent
	{
		public const string URL = "ui://4e681sndwmrb2p";

		public static UI_Com_yq_head_mask CreateInstance()
		{
			return (UI_Com_yq_head_mask)UIPackage.CreateObject("红包","Com_yq_head_mask");
		}
	}

	public class UI_Com_tx_head : GComponent
	{
		public const string URL = "ui://4e681sndwmrb2c";

		public static UI_Com_tx_head CreateInstance()
		{
			return (UI_Com_tx_head)UIPackage.CreateObject("红包","Com_tx_head");
		}
	}

	public class UI_Com_tx_head_mask : GComponent
	{
		public const string URL = "ui://4e681sndwmrb2b";

		public static UI_Com_tx_head_mask CreateInstance()
		{
			return (UI_Com_tx_head_mask)UIPackage.CreateObject("红包","Com_tx_head_mask");
		}
	}
}
