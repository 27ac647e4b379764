namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_RedPacketDetailsCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzyf";

		public GTextField m_money;
		public UI_Btn_shouxia m_btn_close;
		public static UI_RedPacketDetailsCom CreateInstance()
		{
			return (UI_RedPacketDetailsCom)UIPackage.CreateObject("红包","RedPacketDetailsCom");
		}

		public UI_RedPacketDetailsCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background; the accept button closes the popup.
			m_money = (GTextField)GetChildAt(1);
			m_btn_close = (UI_Btn_shouxia)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
