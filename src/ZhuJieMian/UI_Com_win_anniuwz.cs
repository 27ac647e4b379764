/*
 * Caches the text field at child 1 as m_title after base construction, leaving child 0 unbound.
 * Dispose unregisters the instance from the NotificationCenter, then runs the FairyGUI disposal.
 */
namespace ZhuJieMian
{
	public class UI_Com_win_anniuwz : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqwmrb3j";

		public FairyGUI.GTextField m_title;
		
		public static UI_Com_win_anniuwz CreateInstance()
		{
			return (UI_Com_win_anniuwz)FairyGUI.UIPackage.CreateObject("主界面", "Com_win_anniuwz");
		}

		public UI_Com_win_anniuwz()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (FairyGUI.GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
