/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace FengMian
{
	public partial class UI_ProgressBar1 : GProgressBar
	{
		/// <summary>
		/// Resource address of ProgressBar1 in the 封面 package.
		/// </summary>
		public const string URL = "ui://6c5b95ssfo0jb";

		public GImage m_bar;

		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("封面", "ProgressBar1");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base GProgressBar setup runs first, so the children exist before they are
			// indexed.
			base.ConstructFromXML(xml);

			// Child 1 is the bar image; child 0 is not kept.
			m_bar = (GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
