/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_AutoCloseTipUI : GComponent
	{
		/// <summary>
		/// Resource address of this component inside its package, usable as an alternative to the
		/// package and item names passed in CreateInstance.
		/// </summary>
		public const string URL = "ui://76o4yqjuh9wd48";

		public GTextField m_text;
		public GGroup m_tips;

		public static UI_AutoCloseTipUI CreateInstance()
		{
			return (UI_AutoCloseTipUI)UIPackage.CreateObject("AllGlobal", "AutoCloseTipUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are bound by index once the base call has built them; index 0 has no field,
			// so reordering the package's display list makes these casts fail.
			m_text = (GTextField)GetChildAt(1);
			m_tips = (GGroup)GetChildAt(2);
		}
		public override void Dispose()
		{
			// Drops this object's NotificationCenter registrations before base disposal tears the
			// component down.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
