/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Com_inArmoury : GComponent
	{
		/// <summary>
		/// Resource address of Com_inArmoury in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6014";

		public GImage m_hot;

		public static UI_Com_inArmoury CreateInstance()
		{
			return (UI_Com_inArmoury)UIPackage.CreateObject("AllGlobal", "Com_inArmoury");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Only child 1 is bound; child 0 is not kept.
			m_hot = (GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
