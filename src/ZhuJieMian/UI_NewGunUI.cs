/*
 * Typed wrapper for NewGunUI, whose only field is the UI_NewGunCom at child 1.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_NewGunUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy4";

		public UI_NewGunCom m_com;
		public static UI_NewGunUI CreateInstance()
		{
			return (UI_NewGunUI)UIPackage.CreateObject("主界面","NewGunUI");
		}

		public UI_NewGunUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Needs ZhuJieMianBinder to have registered UI_NewGunCom before this object is
			// created.
			m_com = (UI_NewGunCom)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
