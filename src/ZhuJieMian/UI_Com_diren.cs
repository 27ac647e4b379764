/*
 * Binds controller 0 and the text field at child 2 once the base class has built the component.
 * UI_BattleUI holds one as m_enemyCount, and Dispose unregisters it before base disposal.
 */
namespace ZhuJieMian
{
	public class UI_Com_diren : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqmgi1l";

		public FairyGUI.Controller c_type;
		public FairyGUI.GTextField m_text_enemy_num;
		
		public static UI_Com_diren CreateInstance()
		{
			return (UI_Com_diren)FairyGUI.UIPackage.CreateObject("主界面", "Com_diren");
		}

		public UI_Com_diren()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			// Children 0 and 1 stay unbound, and another type at index 2 makes the cast throw.
			m_text_enemy_num = (FairyGUI.GTextField)GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
