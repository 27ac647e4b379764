/*
 * A GProgressBar subclass that exposes its first two children, both loaders, as fields after XML
 * construction so callers reach them directly. Dispose also unregisters it from the
 * NotificationCenter.
 */
namespace AllGlobal
{
	public class UI_ProgressBar3 : FairyGUI.GProgressBar
	{
		public const string URL = "ui://76o4yqjuod264e";

		public FairyGUI.GLoader m_icon_bg;
		public FairyGUI.GLoader m_bar;
		
		public static UI_ProgressBar3 CreateInstance()
		{
			return (UI_ProgressBar3)FairyGUI.UIPackage.CreateObject("AllGlobal", "ProgressBar3");
		}

		public UI_ProgressBar3()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices 0 and 1 must match the published child order for the casts to succeed.
			m_icon_bg = (FairyGUI.GLoader)GetChildAt(0);
			m_bar = (FairyGUI.GLoader)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
