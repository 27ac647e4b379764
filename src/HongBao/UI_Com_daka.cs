namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Com_daka : GComponent
	{
		public const string URL = "ui://4e681sndwmrb1z";

		public UI_ProgressBar1 m_progress;
		public GTextField m_Text_jindu;
		public GTextField m_Text_day;
		public static UI_Com_daka CreateInstance()
		{
			return (UI_Com_daka)UIPackage.CreateObject("红包","Com_daka");
		}

		public UI_Com_daka()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_progress = (UI_ProgressBar1)GetChildAt(0);
			m_Text_jindu = (GTextField)GetChildAt(1);
			m_Text_day = (GTextField)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
