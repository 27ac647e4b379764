/*
 * Outer win screen wrapper: base construction builds the layout, then child 1 is cast to
 * UI_BattleWinCom and the first two transitions are cached as t_IN and t_OUT. Child 0 stays
 * unbound, and Dispose unregisters the screen from the NotificationCenter.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_BattleWinUI : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy2";

		public UI_BattleWinCom m_com;
		public FairyGUI.Transition t_IN;
		public FairyGUI.Transition t_OUT;
		
		public static UI_BattleWinUI CreateInstance()
		{
			return (UI_BattleWinUI)FairyGUI.UIPackage.CreateObject("主界面", "BattleWinUI");
		}

		public UI_BattleWinUI()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_BattleWinCom)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
