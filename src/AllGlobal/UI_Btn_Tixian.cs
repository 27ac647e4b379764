/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_Tixian : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuubrk47";

		public Controller c_button;
		/// <summary>
		/// Typed as UI_Com_tixian, so child 0 must be created as that class, whose own
		/// ConstructFromXML binds its inner fields.
		/// </summary>
		public UI_Com_tixian m_icon;

		public static UI_Btn_Tixian CreateInstance()
		{
			return (UI_Btn_Tixian)UIPackage.CreateObject("AllGlobal", "Btn_Tixian");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// The cast throws if the package creates child 0 as any other type.
			m_icon = (UI_Com_tixian)GetChildAt(0);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
