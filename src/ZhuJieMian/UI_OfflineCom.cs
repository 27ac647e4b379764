/*
 * Typed wrapper for OfflineCom. By fixed child index it holds two graph anchors, a description
 * text, the gold award component and two buttons.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_OfflineCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqwmrbh";

		public GGraph m_gold_point;
		public GGraph m_spine_point;
		public GTextField m_desc;
		public UI_Com_gold m_awardGold;
		public AllGlobal.UI_Btn_Huang_2 m_btn_double;
		public AllGlobal.UI_Btn_close m_btn_close;
		public static UI_OfflineCom CreateInstance()
		{
			return (UI_OfflineCom)UIPackage.CreateObject("主界面","OfflineCom");
		}

		public UI_OfflineCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes 1 to 4 have no field. m_gold_point is child 0, so it is drawn beneath all
			// the others.
			m_gold_point = (GGraph)GetChildAt(0);
			m_spine_point = (GGraph)GetChildAt(5);
			m_desc = (GTextField)GetChildAt(6);
			// UI_Com_gold comes from ZhuJieMianBinder, which must run before this cast can
			// succeed.
			m_awardGold = (UI_Com_gold)GetChildAt(7);
			m_btn_double = (AllGlobal.UI_Btn_Huang_2)GetChildAt(8);
			m_btn_close = (AllGlobal.UI_Btn_close)GetChildAt(9);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
