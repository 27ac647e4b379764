/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Com_tixian : GComponent
	{
		/// <summary>
		/// Resource address of this component in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuubrk46";

		public Controller c_button;
		public GImage m_bg;
		public GGraph m_spine_point;
		public GTextField m_title;

		public static UI_Com_tixian CreateInstance()
		{
			return (UI_Com_tixian)UIPackage.CreateObject("AllGlobal", "Com_tixian");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binds controller 0 and children 0, 1 and 4 by position after the base call; children
			// 2 and 3 have no fields.
			c_button = GetControllerAt(0);
			m_bg = (GImage)GetChildAt(0);
			m_spine_point = (GGraph)GetChildAt(1);
			// m_title is the fifth child, so inserting or removing anything before it changes
			// which object this cast hits.
			m_title = (GTextField)GetChildAt(4);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
