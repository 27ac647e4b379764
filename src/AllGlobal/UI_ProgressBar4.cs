/*
 * A progress bar that nests a UI_ProgressBar3 as child 0 and exposes it as m_child. UI_Com_miaoshu
 * holds one of these as m_bar.
 */
namespace AllGlobal
{
	public class UI_ProgressBar4 : FairyGUI.GProgressBar
	{
		public const string URL = "ui://76o4yqjug44g4h";

		public UI_ProgressBar3 m_child;
		
		public static UI_ProgressBar4 CreateInstance()
		{
			return (UI_ProgressBar4)FairyGUI.UIPackage.CreateObject("AllGlobal", "ProgressBar4");
		}

		public UI_ProgressBar4()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// Must run first, because the child list indexed below exists only after the base
			// build.
			base.ConstructFromXML(xml);

			m_child = (UI_ProgressBar3)GetChildAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
