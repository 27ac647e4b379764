/*
 * A GLabel wrapper that, after base construction, casts child 0 to the nested UI_ProgressBar4 and
 * child 1 to a loader. Dispose removes the instance from the NotificationCenter before FairyGUI
 * disposes it.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_Com_miaoshu : FairyGUI.GLabel
	{
		public const string URL = "ui://4vlrwrmqwmrb3r";

		public UI_ProgressBar4 m_bar;
		public FairyGUI.GLoader m_icon;
		
		public static UI_Com_miaoshu CreateInstance()
		{
			return (UI_Com_miaoshu)FairyGUI.UIPackage.CreateObject("主界面", "Com_miaoshu");
		}

		public UI_Com_miaoshu()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_bar = (UI_ProgressBar4)GetChildAt(0);
			m_icon = (FairyGUI.GLoader)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
