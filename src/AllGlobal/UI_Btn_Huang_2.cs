/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Huang_2 : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuwmrb1n";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public GTextField m_glod_num;
		public GGroup m_com_gold;
		public GImage m_bulb;

		public static UI_Btn_Huang_2 CreateInstance()
		{
			return (UI_Btn_Huang_2)UIPackage.CreateObject("AllGlobal", "Btn_Huang_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binding is positional after the base call: controller 0, then children 0, 1, 3, 4
			// and 5; index 2 has no field.
			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			m_glod_num = (GTextField)GetChildAt(3);
			// m_com_gold is a group and m_glod_num a text field, so moving either in the package
			// changes which cast throws.
			m_com_gold = (GGroup)GetChildAt(4);
			m_bulb = (GImage)GetChildAt(5);
		}
		public override void Dispose()
		{
			// Removes this button from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
