/*
 * Typed handle for the AllGlobal WaitUI component with no bound children. Dispose removes it from
 * the NotificationCenter, then runs FairyGUI disposal.
 */
namespace AllGlobal
{
	public class UI_WaitUI : FairyGUI.GComponent
	{
		public const string URL = "ui://76o4yqjukuiw0";

		
		public static UI_WaitUI CreateInstance()
		{
			return (UI_WaitUI)FairyGUI.UIPackage.CreateObject("AllGlobal", "WaitUI");
		}

		public UI_WaitUI()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
