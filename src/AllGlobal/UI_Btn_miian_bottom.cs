/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_miian_bottom : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6019";

		public Controller c_button;
		/// <summary>
		/// Child 0 is typed as UI_Com_wuqi, so its own fields, such as m_btn_buy, are already bound
		/// by its ConstructFromXML when this button reads it.
		/// </summary>
		public UI_Com_wuqi m_icon;

		public static UI_Btn_miian_bottom CreateInstance()
		{
			return (UI_Btn_miian_bottom)UIPackage.CreateObject("AllGlobal", "Btn_miian_bottom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// A direct cast, which throws if the package creates another type at index 0.
			m_icon = (UI_Com_wuqi)GetChildAt(0);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
