namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_RedPacketDetailsCom : GComponent
	{
		public GTextField m_money;
		public UI_Btn_shouxia m_btn_close;

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background; the accept button closes the popup.
			m_money = (GTextField)GetChildAt(1);
			m_btn_close = (UI_Btn_shouxia)GetChildAt(2);
		}
	}
}
