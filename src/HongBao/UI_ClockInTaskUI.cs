namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UI_ClockInTaskUI : GComponent
	{
		public UI_ClockInTaskCom m_com;
		public static UI_ClockInTaskUI CreateInstance()
		{
			return (UI_ClockInTaskUI)UIPackage.CreateObject("红包","ClockInTaskUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// No mask: the panel sits on the money screen and must not block it.
			m_com = (UI_ClockInTaskCom)GetChildAt(0);
		}
	}
}
