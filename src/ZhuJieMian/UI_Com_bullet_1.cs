/*
 * Exposes the GList at child 1 after base construction so callers can fill or read its items.
 * UI_BattleUI binds this component as m_Com_bullet_1, and Dispose unregisters it from the
 * NotificationCenter.
 */
namespace ZhuJieMian
{
	public class UI_Com_bullet_1 : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqmgi1n";

		public FairyGUI.GList m_list;
		
		public static UI_Com_bullet_1 CreateInstance()
		{
			return (UI_Com_bullet_1)FairyGUI.UIPackage.CreateObject("主界面", "Com_bullet_1");
		}

		public UI_Com_bullet_1()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_list = (FairyGUI.GList)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
