/*
 * Binds a graph at child 1, a loader at child 2 and transition 0 once the base class has built the
 * component. UI_BattleUI holds one as m_danwuxufa, and Dispose removes it from the
 * NotificationCenter before FairyGUI disposal.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_Com_wenzi : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqmgi31";

		public FairyGUI.GGraph m_spine_point;
		public FairyGUI.GLoader m_loader;
		public FairyGUI.Transition t_BOOM;
		
		public static UI_Com_wenzi CreateInstance()
		{
			return (UI_Com_wenzi)FairyGUI.UIPackage.CreateObject("主界面", "Com_wenzi");
		}

		public UI_Com_wenzi()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_spine_point = (FairyGUI.GGraph)GetChildAt(1);
			m_loader = (FairyGUI.GLoader)GetChildAt(2);
			t_BOOM = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
