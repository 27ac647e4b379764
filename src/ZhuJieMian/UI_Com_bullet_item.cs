/*
 * Wraps a component whose image at child 1 is cached after base construction, leaving child 0
 * unbound. Dispose removes the instance from the NotificationCenter before FairyGUI disposes it.
 */
namespace ZhuJieMian
{
	public class UI_Com_bullet_item : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqmgi1m";

		public FairyGUI.GImage m_select;
		
		public static UI_Com_bullet_item CreateInstance()
		{
			return (UI_Com_bullet_item)FairyGUI.UIPackage.CreateObject("主界面", "Com_bullet_item");
		}

		public UI_Com_bullet_item()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_select = (FairyGUI.GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
