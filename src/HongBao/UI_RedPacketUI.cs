/*
 * Root of the red-packet popup from the 红包 package. Its only bound child, m_com, holds the title
 * and the open and close buttons.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_RedPacketUI : GComponent
	{
		public UI_RedPacketCom m_com;
		public static UI_RedPacketUI CreateInstance()
		{
			return (UI_RedPacketUI)UIPackage.CreateObject("红包","RedPacketUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound mask.
			m_com = (UI_RedPacketCom)GetChildAt(1);
		}
	}
}
