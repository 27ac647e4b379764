/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace FengMian
{
	public partial class UI_CoverUI : GComponent
	{
		/// <summary>
		/// Resource address of this component in its package.
		/// </summary>
		public const string URL = "ui://6c5b95ssomls0";

		public GGraph m_bg;
		public UI_ProgressBar1 m_progressbar;
		public GTextField m_text;

		public static UI_CoverUI CreateInstance()
		{
			// The package is looked up by the name string given here, which is not the namespace
			// name.
			return (UI_CoverUI)UIPackage.CreateObject("封面", "CoverUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 1 to 3 are bound by index after the base call builds them; child 0 has no
			// field.
			m_bg = (GGraph)GetChildAt(1);
			// The progress bar child must be created as UI_ProgressBar1 for this cast to succeed.
			m_progressbar = (UI_ProgressBar1)GetChildAt(2);
			m_text = (GTextField)GetChildAt(3);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before base disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
