/*
 * Binds a UI_ProgressBar1, an image and two graphs at children 1 to 4 after base construction.
 * UI_Btn_Gun_watch holds this component as its child 0, and Dispose unregisters it from the
 * NotificationCenter.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_Com_mian_watch : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqt60z";

		public UI_ProgressBar1 m_progress;
		public FairyGUI.GImage m_videoIcon;
		public FairyGUI.GGraph m_spine_point;
		public FairyGUI.GGraph m_spine_point_video;
		
		public static UI_Com_mian_watch CreateInstance()
		{
			return (UI_Com_mian_watch)FairyGUI.UIPackage.CreateObject("主界面", "Com_mian_watch");
		}

		public UI_Com_mian_watch()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is not bound. Indices follow the published order, and a child of another
			// type at an index makes the cast throw.
			m_progress = (UI_ProgressBar1)GetChildAt(1);
			m_videoIcon = (FairyGUI.GImage)GetChildAt(2);
			m_spine_point = (FairyGUI.GGraph)GetChildAt(3);
			m_spine_point_video = (FairyGUI.GGraph)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
