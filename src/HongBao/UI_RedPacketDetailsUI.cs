/*
 * Root of the red-packet amount popup, from the 红包 package. FUIWindow_RedPacketDetailsUIVO reaches
 * the amount text and accept button through m_com.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_RedPacketDetailsUI : GComponent
	{
		public UI_RedPacketDetailsCom m_com;
		public static UI_RedPacketDetailsUI CreateInstance()
		{
			return (UI_RedPacketDetailsUI)UIPackage.CreateObject("红包","RedPacketDetailsUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound mask.
			m_com = (UI_RedPacketDetailsCom)GetChildAt(1);
		}
	}
}
