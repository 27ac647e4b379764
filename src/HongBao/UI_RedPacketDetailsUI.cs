namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_RedPacketDetailsUI : GComponent
	{
		public const string URL = "ui://4e681sndjqzye";

		public UI_RedPacketDetailsCom m_com;
		public static UI_RedPacketDetailsUI CreateInstance()
		{
			return (UI_RedPacketDetailsUI)UIPackage.CreateObject("红包","RedPacketDetailsUI");
		}

		public UI_RedPacketDetailsUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound mask.
			m_com = (UI_RedPacketDetailsCom)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
