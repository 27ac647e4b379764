/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Home : GButton
	{
		/// <summary>
		/// Resource address of Btn_Home in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqmgi1f";

		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_Home CreateInstance()
		{
			return (UI_Btn_Home)UIPackage.CreateObject("AllGlobal", "Btn_Home");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 0 and child 0 are bound by index, so moving children in the editor breaks
			// these casts.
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
