/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Hui_2 : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuwmrb1v";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;

		public static UI_Btn_Hui_2 CreateInstance()
		{
			return (UI_Btn_Hui_2)UIPackage.CreateObject("AllGlobal", "Btn_Hui_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Same positional binding as the other one-image, one-loader buttons: controller 0,
			// image at child 0, loader at child 1, each cast directly after the base call has
			// built them.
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
