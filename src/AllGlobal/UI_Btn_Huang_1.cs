/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Huang_1 : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqmgi1i";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;

		public static UI_Btn_Huang_1 CreateInstance()
		{
			return (UI_Btn_Huang_1)UIPackage.CreateObject("AllGlobal", "Btn_Huang_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The base call builds the children first; controller 0 and children 0 (an image) and
			// 1 (a loader) are then cast directly, so their order and types in the package must
			// match.
			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before the base class disposes the button.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
