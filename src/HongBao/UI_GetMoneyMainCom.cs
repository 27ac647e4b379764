namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_GetMoneyMainCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzy3";

		public UI_Btn_fanhui m_btn_back;
		public GTextField m_money;
		public GList m_list;
		public static UI_GetMoneyMainCom CreateInstance()
		{
			return (UI_GetMoneyMainCom)UIPackage.CreateObject("红包","GetMoneyMainCom");
		}

		public UI_GetMoneyMainCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background; the list's items are hongbaolist_item.
			m_btn_back = (UI_Btn_fanhui)GetChildAt(1);
			m_money = (GTextField)GetChildAt(2);
			m_list = (GList)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
