/*
 * Typed GButton for Btn_fuzhi, which exposes its first controller and the image at child 0.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Btn_fuzhi : GButton
	{
		public const string URL = "ui://4e681sndwmrb2h";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_fuzhi CreateInstance()
		{
			return (UI_Btn_fuzhi)UIPackage.CreateObject("红包","Btn_fuzhi");
		}

		public UI_Btn_fuzhi()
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
			// Unregisters the object from the default NotificationCenter first, then lets
			// GComponent free the children.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
