/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Add : GButton
	{
		/// <summary>
		/// Resource address of Btn_Add in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt605";

		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_Add CreateInstance()
		{
			return (UI_Btn_Add)UIPackage.CreateObject("AllGlobal", "Btn_Add");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 0 is bound as c_button, and child 0 is the icon image; both are
			// index-based, so they depend on the editor order.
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
