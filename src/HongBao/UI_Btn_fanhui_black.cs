/*
 * Typed GButton for Btn_fanhui_black. Its wiring matches UI_Btn_fanhui, with a controller at 0 and
 * an image at child 0, but it is registered under its own URL.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Btn_fanhui_black : GButton
	{
		public const string URL = "ui://4e681sndqmgi16";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_fanhui_black CreateInstance()
		{
			return (UI_Btn_fanhui_black)UIPackage.CreateObject("红包","Btn_fanhui_black");
		}

		public UI_Btn_fanhui_black()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Throws if the child at index 0 is not a GImage.
			m_icon = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
