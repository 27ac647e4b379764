/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Btn_inArmoury : GButton
	{
		/// <summary>
		/// Resource address of this button item in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt601e";

		public Controller c_button;
		/// <summary>
		/// Child 0 is typed as UI_Com_inArmoury, so it must be created as that class for the cast
		/// below to succeed.
		/// </summary>
		public UI_Com_inArmoury m_icon;

		public static UI_Btn_inArmoury CreateInstance()
		{
			return (UI_Btn_inArmoury)UIPackage.CreateObject("AllGlobal", "Btn_inArmoury");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binding is positional and runs after the base call has built the children.
			c_button = GetControllerAt(0);
			m_icon = (UI_Com_inArmoury)GetChildAt(0);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
