/*
 * Typed handle for the AllGlobal WaitControlUI component. It binds no children, so
 * ConstructFromXML only runs the base build, and Dispose unregisters the instance from the
 * NotificationCenter before base disposal.
 */
namespace AllGlobal
{
	public class UI_WaitControlUI : FairyGUI.GComponent
	{
		public const string URL = "ui://76o4yqjuhsv84f";

		
		public static UI_WaitControlUI CreateInstance()
		{
			return (UI_WaitControlUI)FairyGUI.UIPackage.CreateObject("AllGlobal", "WaitControlUI");
		}

		public UI_WaitControlUI()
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
