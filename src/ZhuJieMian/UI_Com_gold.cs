/*
 * Caches the text field at child 2 after base construction. UI_BattleWinCom binds this component
 * as m_award, and Dispose removes it from the NotificationCenter before FairyGUI disposes it.
 */
namespace ZhuJieMian
{
	public class UI_Com_gold : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqwmrb48";

		public FairyGUI.GTextField m_gold_hd;
		
		public static UI_Com_gold CreateInstance()
		{
			return (UI_Com_gold)FairyGUI.UIPackage.CreateObject("主界面", "Com_gold");
		}

		public UI_Com_gold()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_gold_hd = (FairyGUI.GTextField)GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
