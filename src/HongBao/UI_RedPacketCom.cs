namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_RedPacketCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzyd";

		public GTextField m_title;
		public UI_Btn_shouxia m_btn_open;
		public UI_Btn_guanbi m_btn_close;
		public static UI_RedPacketCom CreateInstance()
		{
			return (UI_RedPacketCom)UIPackage.CreateObject("红包","RedPacketCom");
		}

		public UI_RedPacketCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound envelope image.
			m_title = (GTextField)GetChildAt(1);
			m_btn_open = (UI_Btn_shouxia)GetChildAt(2);
			m_btn_close = (UI_Btn_guanbi)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
