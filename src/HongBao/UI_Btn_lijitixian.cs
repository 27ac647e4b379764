/*
 * Typed GButton for Btn_lijitixian. It exposes its first controller, an image at child 0 and a
 * text field at child 1.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Btn_lijitixian : GButton
	{
		public const string URL = "ui://4e681sndqmgi14";

		public Controller c_button;
		public GImage m_icon;
		public GTextField m_title;
		public static UI_Btn_lijitixian CreateInstance()
		{
			return (UI_Btn_lijitixian)UIPackage.CreateObject("红包","Btn_lijitixian");
		}

		public UI_Btn_lijitixian()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			// The text field sits directly above the image in the child order. Swapping the two in
			// the layout makes both casts throw.
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
