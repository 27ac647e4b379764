/*
 * Wraps a component whose only bound member is its first transition, t_BOOM, cached after base
 * construction. UI_BattleUI holds one as m_baotouCom, and Dispose removes it from the
 * NotificationCenter first.
 */
namespace ZhuJieMian
{
	public class UI_BaotouCom : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmq95lj37";

		public FairyGUI.Transition t_BOOM;
		
		public static UI_BaotouCom CreateInstance()
		{
			return (UI_BaotouCom)FairyGUI.UIPackage.CreateObject("主界面", "BaotouCom");
		}

		public UI_BaotouCom()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			t_BOOM = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
