namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_RedPacketUI : GComponent
	{
		public const string URL = "ui://4e681sndjqzyc";

		public UI_RedPacketCom m_com;
		public static UI_RedPacketUI CreateInstance()
		{
			return (UI_RedPacketUI)UIPackage.CreateObject("红包","RedPacketUI");
		}

		public UI_RedPacketUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound mask.
			m_com = (UI_RedPacketCom)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
