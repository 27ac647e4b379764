/*
 * Envelope body of the red-packet popup. FUIWindow_RedPacketUIVO sets m_title and hooks m_btn_open
 * and m_btn_close, all bound here by child index.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_RedPacketCom : GComponent
	{
		public GTextField m_title;
		public UI_Btn_shouxia m_btn_open;
		public UI_Btn_guanbi m_btn_close;

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound envelope image.
			m_title = (GTextField)GetChildAt(1);
			m_btn_open = (UI_Btn_shouxia)GetChildAt(2);
			m_btn_close = (UI_Btn_guanbi)GetChildAt(3);
		}
	}
}
