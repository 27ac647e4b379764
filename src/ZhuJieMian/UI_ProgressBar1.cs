/*
 * Typed GProgressBar for ProgressBar1 that exposes the image at child 1 as m_bar. Value and range
 * handling stay in GProgressBar.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqqt6010";

		public GImage m_bar;
		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("主界面","ProgressBar1");
		}

		public UI_ProgressBar1()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 1, not 0. A reordered layout makes this cast throw.
			m_bar = (GImage)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
