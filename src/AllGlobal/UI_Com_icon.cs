/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Com_icon : GComponent
	{
		/// <summary>
		/// Resource address of Com_icon in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqmgi1g";

		public GLoader m_icon;
		public GTextField m_title;

		public static UI_Com_icon CreateInstance()
		{
			return (UI_Com_icon)UIPackage.CreateObject("AllGlobal", "Com_icon");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is left unbound; the loader and the title are at indices 1 and 2.
			m_icon = (GLoader)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
