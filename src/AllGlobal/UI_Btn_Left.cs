/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Left : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuwmrb1p";

		public Controller c_button;
		public GImage m_icon;
		public GImage m_bulb;

		public static UI_Btn_Left CreateInstance()
		{
			return (UI_Btn_Left)UIPackage.CreateObject("AllGlobal", "Btn_Left");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 0 and two image children, 0 and 1, are bound by index after the base
			// call; both image fields rely on that order, so swapping the children swaps what each
			// field refers to.
			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			m_bulb = (GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
