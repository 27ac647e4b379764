namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_GetMoneyMainCom : GComponent
	{
		public UI_Btn_fanhui m_btn_back;
		public GTextField m_money;
		public GList m_list;

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background; the list's items are hongbaolist_item.
			m_btn_back = (UI_Btn_fanhui)GetChildAt(1);
			m_money = (GTextField)GetChildAt(2);
			m_list = (GList)GetChildAt(3);
		}
	}
}
