/*
 * Typed GProgressBar for ProgressBar4, wired the same way as UI_ProgressBar1, with its bar image
 * at child 1.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_ProgressBar4 : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqwmrb3s";

		public GImage m_bar;
		public static UI_ProgressBar4 CreateInstance()
		{
			return (UI_ProgressBar4)UIPackage.CreateObject("主界面","ProgressBar4");
		}

		public UI_ProgressBar4()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			// Runs first so the children exist before GetChildAt(1) reads them.
			base.ConstructFromXML(xml);

			m_bar = (GImage)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
