/*
 * Typed GButton for Btn_tixian. It is wired the same way as UI_Btn_lijitixian: a controller at 0,
 * an image at child 0 and a text field at child 1.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Btn_tixian : GButton
	{
		public const string URL = "ui://4e681sndqmgi1e";

		public Controller c_button;
		public GImage m_icon;
		public GTextField m_title;
		public static UI_Btn_tixian CreateInstance()
		{
			return (UI_Btn_tixian)UIPackage.CreateObject("红包","Btn_tixian");
		}

		public UI_Btn_tixian()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			// Throws if child 1 is not a GTextField.
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
