/*
 * Binds the main screen component: once base.ConstructFromXML has built it, thirteen children at
 * indices 1 to 13 and three transitions are cast into typed fields. Several fields are generated
 * wrappers shown elsewhere, such as UI_Test_Button as the start button, UI_Com_main_guanka whose
 * UpdateData refreshes the level progress list, and UI_GoldBarCom. Two bottom buttons share one
 * type. Dispose unregisters the screen from the NotificationCenter before FairyGUI disposes it and
 * its children.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_MainUI : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy0";

		public AllGlobal.UI_Test_Button m_btn_start;
		public AllGlobal.UI_Btn_inArmoury m_btn_inArmoury;
		public AllGlobal.UI_Btn_sign m_btn_sign;
		public AllGlobal.UI_Btn_inAchievement m_btn_inAchievement;
		public AllGlobal.UI_Btn_miian_bottom m_btn_addEarnings;
		public AllGlobal.UI_Btn_miian_bottom m_btn_addDamage;
		public UI_Com_main_guanka m_Com_guanka;
		public AllGlobal.UI_GoldBarCom m_goldbar;
		public UI_Btn_Gun_watch m_btn_try_gun;
		public AllGlobal.UI_Btn_Music m_btn_music;
		public AllGlobal.UI_Btn_Tixian m_btn_tixian;
		public FairyGUI.GGroup m_topUI;
		public UI_Com_hongbao_list m_Com_hongbao_list;
		public FairyGUI.Transition t_IN;
		public FairyGUI.Transition t_OUT;
		public FairyGUI.Transition t_starBtn;
		
		public static UI_MainUI CreateInstance()
		{
			return (UI_MainUI)FairyGUI.UIPackage.CreateObject("主界面", "MainUI");
		}

		public UI_MainUI()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is not bound. Every later index must match the published order, since a
			// child of another type at an index makes the cast throw InvalidCastException.
			m_btn_start = (AllGlobal.UI_Test_Button)GetChildAt(1);
			m_btn_inArmoury = (AllGlobal.UI_Btn_inArmoury)GetChildAt(2);
			m_btn_sign = (AllGlobal.UI_Btn_sign)GetChildAt(3);
			m_btn_inAchievement = (AllGlobal.UI_Btn_inAchievement)GetChildAt(4);
			m_btn_addEarnings = (AllGlobal.UI_Btn_miian_bottom)GetChildAt(5);
			m_btn_addDamage = (AllGlobal.UI_Btn_miian_bottom)GetChildAt(6);
			m_Com_guanka = (UI_Com_main_guanka)GetChildAt(7);
			m_goldbar = (AllGlobal.UI_GoldBarCom)GetChildAt(8);
			m_btn_try_gun = (UI_Btn_Gun_watch)GetChildAt(9);
			m_btn_music = (AllGlobal.UI_Btn_Music)GetChildAt(10);
			m_btn_tixian = (AllGlobal.UI_Btn_Tixian)GetChildAt(11);
			m_topUI = (FairyGUI.GGroup)GetChildAt(12);
			m_Com_hongbao_list = (UI_Com_hongbao_list)GetChildAt(13);
			// Transitions are numbered separately from children, in the order they are defined.
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
			t_starBtn = GetTransitionAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
