/*
 * Binds an image, a GList and three text fields, children 0 through 4 in order, after base
 * construction. Both UI_MainUI and UI_BattleUI hold one as m_Com_hongbao_list.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_Com_hongbao_list : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqogh84r";

		public FairyGUI.GImage m_bg;
		public FairyGUI.GList m_list;
		public FairyGUI.GTextField m_point1;
		public FairyGUI.GTextField m_point2;
		public FairyGUI.GTextField m_point3;
		
		public static UI_Com_hongbao_list CreateInstance()
		{
			return (UI_Com_hongbao_list)FairyGUI.UIPackage.CreateObject("主界面", "Com_hongbao_list");
		}

		public UI_Com_hongbao_list()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_bg = (FairyGUI.GImage)GetChildAt(0);
			m_list = (FairyGUI.GList)GetChildAt(1);
			m_point1 = (FairyGUI.GTextField)GetChildAt(2);
			m_point2 = (FairyGUI.GTextField)GetChildAt(3);
			m_point3 = (FairyGUI.GTextField)GetChildAt(4);
		}
		public override void Dispose()
		{
			// The observer removal happens before base.Dispose, while the component and its
			// children are still intact.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
