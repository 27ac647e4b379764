/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Redpaper : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqmgi1m";

		public Controller c_button;
		public GImage m_icon;
		public GGraph m_spine_point;

		public static UI_Btn_Redpaper CreateInstance()
		{
			return (UI_Btn_Redpaper)UIPackage.CreateObject("AllGlobal", "Btn_Redpaper");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// After the base call, controller 0, image child 0 and graph child 1 are bound by
			// index; m_spine_point must stay a graph at position 1, or the cast throws.
			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			m_spine_point = (GGraph)GetChildAt(1);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before the base class disposes the button.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
