/*
 * A GButton subclass for the Test_Button item. After base construction it caches controller 0 and
 * the image at child 0. On disposal it leaves the NotificationCenter before FairyGUI releases it,
 * and UI_MainUI binds one as its start button.
 */
namespace AllGlobal
{
	public class UI_Test_Button : FairyGUI.GButton
	{
		public const string URL = "ui://76o4yqjukuiw1";

		public FairyGUI.Controller c_button;
		public FairyGUI.GImage m_icon;
		
		public static UI_Test_Button CreateInstance()
		{
			return (UI_Test_Button)FairyGUI.UIPackage.CreateObject("AllGlobal", "Test_Button");
		}

		public UI_Test_Button()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (FairyGUI.GImage)GetChildAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
