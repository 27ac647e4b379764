/*
 * Item component for the level progress list. UI_Com_main_guanka.UpdateData takes these from its
 * list pool and sets c_type to 0 or 1 for the current page, 2 for earlier pages and 3 for later
 * ones.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_Com_guanka_list : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqt60s";

		public FairyGUI.Controller c_type;
		
		public static UI_Com_guanka_list CreateInstance()
		{
			return (UI_Com_guanka_list)FairyGUI.UIPackage.CreateObject("主界面", "Com_guanka_list");
		}

		public UI_Com_guanka_list()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
