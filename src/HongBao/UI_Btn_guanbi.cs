/*
 * Typed GButton for Btn_guanbi, which exposes its first controller and the image at child 0.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Btn_guanbi : GButton
	{
		public const string URL = "ui://4e681sndqmgi1b";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_guanbi CreateInstance()
		{
			return (UI_Btn_guanbi)UIPackage.CreateObject("红包","Btn_guanbi");
		}

		public UI_Btn_guanbi()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			// Must come first, because GetControllerAt and GetChildAt read what the base built
			// from the XML.
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
