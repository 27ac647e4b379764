/*
 * Exposes the text field at child 1 after base construction so callers can set its text.
 * UI_BattleUI binds this component as m_Com_bullet_2, and Dispose unregisters it from the
 * NotificationCenter.
 */
namespace ZhuJieMian
{
	public class UI_Com_bullet_2 : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqmgi1o";

		public FairyGUI.GTextField m_num;
		
		public static UI_Com_bullet_2 CreateInstance()
		{
			return (UI_Com_bullet_2)FairyGUI.UIPackage.CreateObject("主界面", "Com_bullet_2");
		}

		public UI_Com_bullet_2()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_num = (FairyGUI.GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
