/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Lv_1 : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuwmrb1o";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;

		public static UI_Btn_Lv_1 CreateInstance()
		{
			return (UI_Btn_Lv_1)UIPackage.CreateObject("AllGlobal", "Btn_Lv_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 0, image child 0 and loader child 1 are cast by position once the base
			// call has built them, so the package's child order and types must stay as they are.
			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
