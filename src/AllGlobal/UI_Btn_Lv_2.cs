/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Lv_2 : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuwmrb1u";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public GImage m_bulb;

		public static UI_Btn_Lv_2 CreateInstance()
		{
			return (UI_Btn_Lv_2)UIPackage.CreateObject("AllGlobal", "Btn_Lv_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binds controller 0 and children 0 to 2 by position after the base call; m_bulb is
			// the third child, an image, and adding a child ahead of it shifts the binding.
			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			m_bulb = (GImage)GetChildAt(2);
		}
		public override void Dispose()
		{
			// Removes this button from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
