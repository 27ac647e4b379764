/*
 * Typed GButton for Btn_shouxia, which exposes its first controller and the image at child 0.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Btn_shouxia : GButton
	{
		public const string URL = "ui://4e681sndqmgi19";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_shouxia CreateInstance()
		{
			return (UI_Btn_shouxia)UIPackage.CreateObject("红包","Btn_shouxia");
		}

		public UI_Btn_shouxia()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			// Unregisters the object from the default NotificationCenter before the base disposal
			// runs.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
