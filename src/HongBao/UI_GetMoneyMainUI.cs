/*
 * Root of the money screen, created from the 红包 package. It wraps UI_GetMoneyMainCom, which
 * FUIWindow_GetMoneyMainUIVO reaches through m_com.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_GetMoneyMainUI : GComponent
	{
		public UI_GetMoneyMainCom m_com;
		public static UI_GetMoneyMainUI CreateInstance()
		{
			return (UI_GetMoneyMainUI)UIPackage.CreateObject("红包","GetMoneyMainUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background.
			m_com = (UI_GetMoneyMainCom)GetChildAt(1);
		}
	}
}
