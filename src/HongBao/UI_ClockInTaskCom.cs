/*
 * Body of the clock-in panel held by UI_ClockInTaskUI. Its text fields and the UI_Com_daka
 * progress child are bound by position, so the package's child order must match these indices.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_ClockInTaskCom : GComponent
	{
		public GTextField m_finishTip;
		public GTextField m_dakajindu;
		public GTextField m_dayCount;
		public GTextField m_text1;
		public UI_Com_daka m_daka;

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background; m_dayCount holds the {count} template variable.
			m_finishTip = (GTextField)GetChildAt(1);
			m_dakajindu = (GTextField)GetChildAt(2);
			m_dayCount = (GTextField)GetChildAt(3);
			m_text1 = (GTextField)GetChildAt(4);
			m_daka = (UI_Com_daka)GetChildAt(5);
		}
	}
}
