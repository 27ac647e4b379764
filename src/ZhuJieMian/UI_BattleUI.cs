/*
 * Binds the battle screen component: once base.ConstructFromXML has built the display list, two
 * controllers, fifteen children and four transitions are cast into typed fields. Several fields
 * are generated wrappers shown elsewhere, such as UI_Com_main_guanka with its UpdateData,
 * UI_GoldBarCom and UI_Com_hongbao_list, so callers reach nested parts through these fields.
 * Dispose removes the screen from the shared NotificationCenter, then lets FairyGUI dispose it and
 * its children.
 */
namespace ZhuJieMian
{
	public class UI_BattleUI : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy1";

		public FairyGUI.Controller c_shootType;
		public FairyGUI.Controller c_magazineType;
		public FairyGUI.GGroup m_touchTip;
		public AllGlobal.UI_Btn_Home m_btn_back;
		public UI_Btn_Gun_watch m_btn_try_gun;
		public UI_Com_main_guanka m_Com_guanka;
		public UI_Com_bullet_1 m_Com_bullet_1;
		public UI_Com_bullet_2 m_Com_bullet_2;
		public UI_Com_diren m_enemyCount;
		public AllGlobal.UI_Btn_Redpaper m_levelredpack;
		public UI_BaotouCom m_baotouCom;
		public UI_Com_mingzhonglv m_mingzhonglv;
		public UI_Com_wenzi m_danwuxufa;
		public AllGlobal.UI_GoldBarCom m_goldbar;
		public FairyGUI.GGroup m_topUI;
		public UI_Com_hongbao_list m_Com_hongbao_list;
		public FairyGUI.GGraph m_touch;
		public FairyGUI.Transition t_showMingzhong;
		public FairyGUI.Transition t_showBaotou;
		public FairyGUI.Transition t_showDanwuxufa;
		public FairyGUI.Transition t_IN;
		
		public static UI_BattleUI CreateInstance()
		{
			return (UI_BattleUI)FairyGUI.UIPackage.CreateObject("主界面", "BattleUI");
		}

		public UI_BattleUI()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			c_shootType = GetControllerAt(0);
			c_magazineType = GetControllerAt(1);
			// Children 0 and 1 are not bound. Every index below must match the published child
			// order, because a child of another type at an index makes the cast throw
			// InvalidCastException.
			m_touchTip = (FairyGUI.GGroup)GetChildAt(2);
			m_btn_back = (AllGlobal.UI_Btn_Home)GetChildAt(3);
			m_btn_try_gun = (UI_Btn_Gun_watch)GetChildAt(4);
			m_Com_guanka = (UI_Com_main_guanka)GetChildAt(5);
			m_Com_bullet_1 = (UI_Com_bullet_1)GetChildAt(6);
			m_Com_bullet_2 = (UI_Com_bullet_2)GetChildAt(7);
			m_enemyCount = (UI_Com_diren)GetChildAt(8);
			m_levelredpack = (AllGlobal.UI_Btn_Redpaper)GetChildAt(9);
			m_baotouCom = (UI_BaotouCom)GetChildAt(10);
			m_mingzhonglv = (UI_Com_mingzhonglv)GetChildAt(11);
			m_danwuxufa = (UI_Com_wenzi)GetChildAt(12);
			m_goldbar = (AllGlobal.UI_GoldBarCom)GetChildAt(13);
			m_topUI = (FairyGUI.GGroup)GetChildAt(14);
			m_Com_hongbao_list = (UI_Com_hongbao_list)GetChildAt(15);
			m_touch = (FairyGUI.GGraph)GetChildAt(16);
			// Transition indices count separately from child indices, following the order in which
			// the transitions are defined in the component.
			t_showMingzhong = GetTransitionAt(0);
			t_showBaotou = GetTransitionAt(1);
			t_showDanwuxufa = GetTransitionAt(2);
			t_IN = GetTransitionAt(3);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
