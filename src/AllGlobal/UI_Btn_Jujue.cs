/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Jujue : GButton
	{
		/// <summary>
		/// Resource address of Btn_Jujue in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuwmrb1w";

		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_Jujue CreateInstance()
		{
			return (UI_Btn_Jujue)UIPackage.CreateObject("AllGlobal", "Btn_Jujue");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 0 and child 0 are bound by index, and the icon is expected to be an
			// image.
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
