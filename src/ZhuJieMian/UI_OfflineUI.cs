/*
 * Typed wrapper for OfflineUI. A UI_Offline_Btn_Close at child 0 sits beneath the UI_OfflineCom at
 * child 1, with the IN and OUT transitions at indexes 0 and 1.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_OfflineUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqwmrb49";

		public UI_Offline_Btn_Close m_ns;
		public UI_OfflineCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public static UI_OfflineUI CreateInstance()
		{
			return (UI_OfflineUI)UIPackage.CreateObject("主界面","OfflineUI");
		}

		public UI_OfflineUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both casts require their classes to be bound by ZhuJieMianBinder before the object
			// is created.
			m_ns = (UI_Offline_Btn_Close)GetChildAt(0);
			m_com = (UI_OfflineCom)GetChildAt(1);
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
