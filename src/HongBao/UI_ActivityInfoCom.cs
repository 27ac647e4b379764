/*
 * Typed wrapper for the ActivityInfoCom item. ConstructFromXML takes the home button at child 1
 * and the first transition, and Dispose removes the object from the default NotificationCenter
 * before FairyGUI frees it.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_ActivityInfoCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzy1";

		public AllGlobal.UI_Btn_Home m_Btn_home;
		public Transition t_IN;
		public static UI_ActivityInfoCom CreateInstance()
		{
			return (UI_ActivityInfoCom)UIPackage.CreateObject("红包","ActivityInfoCom");
		}

		public UI_ActivityInfoCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 has no field. The cast needs AllGlobal's button class to be registered
			// first.
			m_Btn_home = (AllGlobal.UI_Btn_Home)GetChildAt(1);
			t_IN = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
