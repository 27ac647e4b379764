/*
 * Binds the inner panel of the battle win screen, which UI_BattleWinUI holds as its child 1. After
 * base construction it caches nine typed child references and its first transition. Dispose
 * unregisters the panel from the NotificationCenter before FairyGUI disposes it.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_BattleWinCom : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy3";

		public AllGlobal.UI_GoldBarCom m_goldbar;
		public FairyGUI.GGraph m_spine_point1;
		public FairyGUI.GGraph m_spine_point2;
		public FairyGUI.GTextField m_level_num;
		public FairyGUI.GTextField m_Text_jindu;
		public AllGlobal.UI_ProgressBar3 m_unlockGun;
		public AllGlobal.UI_Btn_Huang_2 m_btn_double_gold;
		public AllGlobal.UI_Btn_Lv_1 m_btn_next;
		public UI_Com_gold m_award;
		public FairyGUI.Transition t_IN;
		
		public static UI_BattleWinCom CreateInstance()
		{
			return (UI_BattleWinCom)FairyGUI.UIPackage.CreateObject("主界面", "BattleWinCom");
		}

		public UI_BattleWinCom()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_goldbar = (AllGlobal.UI_GoldBarCom)GetChildAt(0);
			// Children 1 to 3 are skipped, so binding jumps from index 0 to 4. Inserting a child
			// before these in the editor shifts every later index and can make the casts throw.
			m_spine_point1 = (FairyGUI.GGraph)GetChildAt(4);
			m_spine_point2 = (FairyGUI.GGraph)GetChildAt(5);
			m_level_num = (FairyGUI.GTextField)GetChildAt(6);
			m_Text_jindu = (FairyGUI.GTextField)GetChildAt(7);
			m_unlockGun = (AllGlobal.UI_ProgressBar3)GetChildAt(8);
			m_btn_double_gold = (AllGlobal.UI_Btn_Huang_2)GetChildAt(9);
			m_btn_next = (AllGlobal.UI_Btn_Lv_1)GetChildAt(10);
			m_award = (UI_Com_gold)GetChildAt(11);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
