/*
 * Typed wrapper for NewGunCom. After the base builds the children, it stores twelve of them in
 * fields by fixed index, plus the IN transition. The indexes skip 0, 2, 7 to 9, 11 and 12, which
 * are children without fields. Each index must match the child order in the layout, because
 * reordering makes a cast throw or quietly picks the wrong child.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_NewGunCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy5";

		public AllGlobal.UI_GoldBarCom m_goldbar;
		public GGraph m_spine_point1;
		public GGraph m_spine_point2;
		public GLoader m_gun;
		public AllGlobal.UI_Btn_Lv_2 m_btn_change;
		public GTextField m_name;
		public GTextField m_miaoshu;
		public UI_Com_miaoshu m_bar_zdl;
		public UI_Com_miaoshu m_bar_atk;
		public UI_Com_miaoshu m_bar_jdx;
		public AllGlobal.UI_Btn_Huang_2 m_btn_get_vido;
		public AllGlobal.UI_Btn_Jujue m_btn_back;
		public Transition t_IN;
		public static UI_NewGunCom CreateInstance()
		{
			return (UI_NewGunCom)UIPackage.CreateObject("主界面","NewGunCom");
		}

		public UI_NewGunCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The AllGlobal types must also be registered before this object is created, or these
			// casts throw.
			m_goldbar = (AllGlobal.UI_GoldBarCom)GetChildAt(1);
			m_spine_point1 = (GGraph)GetChildAt(3);
			m_spine_point2 = (GGraph)GetChildAt(4);
			m_gun = (GLoader)GetChildAt(5);
			m_btn_change = (AllGlobal.UI_Btn_Lv_2)GetChildAt(6);
			m_name = (GTextField)GetChildAt(10);
			m_miaoshu = (GTextField)GetChildAt(13);
			// The three bars share the UI_Com_miaoshu type at consecutive indexes 14 to 16, so
			// swapping them in the layout would not throw; it would only mislabel them.
			m_bar_zdl = (UI_Com_miaoshu)GetChildAt(14);
			m_bar_atk = (UI_Com_miaoshu)GetChildAt(15);
			m_bar_jdx = (UI_Com_miaoshu)GetChildAt(16);
			m_btn_get_vido = (AllGlobal.UI_Btn_Huang_2)GetChildAt(17);
			m_btn_back = (AllGlobal.UI_Btn_Jujue)GetChildAt(18);
			t_IN = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
