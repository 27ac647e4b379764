/*
 * Binds a graph at child 0, a text input at child 2 and transition 0 after base construction,
 * while child 1 stays unbound. Dispose removes the instance from the NotificationCenter before
 * FairyGUI disposes it.
 */
namespace ZhuJieMian
{
	public class UI_GMUI : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqft654a";

		public FairyGUI.GGraph m_btn_close;
		public FairyGUI.GTextInput m_input;
		public FairyGUI.Transition t_IN;
		
		public static UI_GMUI CreateInstance()
		{
			return (UI_GMUI)FairyGUI.UIPackage.CreateObject("主界面", "GMUI");
		}

		public UI_GMUI()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_btn_close = (FairyGUI.GGraph)GetChildAt(0);
			m_input = (FairyGUI.GTextInput)GetChildAt(2);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
