/*
 * Caches the text field at child 1 after base construction, leaving child 0 unbound. UI_BattleUI
 * binds this component as m_mingzhonglv, and Dispose unregisters it from the NotificationCenter.
 */
namespace ZhuJieMian
{
	public class UI_Com_mingzhonglv : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqmgi2y";

		public FairyGUI.GTextField m_value;
		
		public static UI_Com_mingzhonglv CreateInstance()
		{
			return (UI_Com_mingzhonglv)FairyGUI.UIPackage.CreateObject("主界面", "Com_mingzhonglv");
		}

		public UI_Com_mingzhonglv()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_value = (FairyGUI.GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
