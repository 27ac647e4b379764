/*
 * Clock-in progress widget: a UI_ProgressBar1 and two text fields, bound to children 0, 1 and 2
 * with nothing before them.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_Com_daka : GComponent
	{
		public UI_ProgressBar1 m_progress;
		public GTextField m_Text_jindu;
		public GTextField m_Text_day;

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_progress = (UI_ProgressBar1)GetChildAt(0);
			m_Text_jindu = (GTextField)GetChildAt(1);
			m_Text_day = (GTextField)GetChildAt(2);
		}
	}
}
