/*
 * Typed wrapper for Offline_Btn_Close. It is a GComponent, not a GButton, and its only wired child
 * is the GGraph at index 0.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Offline_Btn_Close : GComponent
	{
		public const string URL = "ui://4vlrwrmqu1l54n";

		public GGraph m_btn_close;
		public static UI_Offline_Btn_Close CreateInstance()
		{
			return (UI_Offline_Btn_Close)UIPackage.CreateObject("主界面","Offline_Btn_Close");
		}

		public UI_Offline_Btn_Close()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Throws if index 0 holds anything other than a GGraph.
			m_btn_close = (GGraph)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
