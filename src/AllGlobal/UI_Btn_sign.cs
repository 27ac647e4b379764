/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_sign : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjup0vv4d";

		public Controller c_button;
		public GImage m_icon;
		public GImage m_hot;

		public static UI_Btn_sign CreateInstance()
		{
			return (UI_Btn_sign)UIPackage.CreateObject("AllGlobal", "Btn_sign");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// After the base call, controller 0 and image children 0 and 1 are cast by position;
			// m_hot stays valid only while it is the second child in the package.
			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			m_hot = (GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			// Removes this button from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
