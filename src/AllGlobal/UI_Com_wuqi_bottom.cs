/*
 * Binds a FairyGUI component from the AllGlobal package to typed fields: after the base class
 * builds it from XML, its first controller and its fourth child, a text field, are cached for
 * callers.
 */
namespace AllGlobal
{
	public class UI_Com_wuqi_bottom : FairyGUI.GComponent
	{
		public const string URL = "ui://76o4yqjuqt6016";

		public FairyGUI.Controller c_type;
		public FairyGUI.GTextField m_title;
		
		public static UI_Com_wuqi_bottom CreateInstance()
		{
			return (UI_Com_wuqi_bottom)FairyGUI.UIPackage.CreateObject("AllGlobal", "Com_wuqi_bottom");
		}

		public UI_Com_wuqi_bottom()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			// Children 0 to 2 stay unbound, and a child of another type at index 3 makes the cast
			// throw InvalidCastException.
			m_title = (FairyGUI.GTextField)GetChildAt(3);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
