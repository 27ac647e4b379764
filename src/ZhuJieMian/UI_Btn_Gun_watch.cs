/*
 * A GButton wrapper whose child 0 is a nested UI_Com_mian_watch, cast after base construction
 * along with controller 0. Both UI_BattleUI and UI_MainUI bind one as m_btn_try_gun, and Dispose
 * unregisters it from the NotificationCenter.
 */
namespace ZhuJieMian
{
	public class UI_Btn_Gun_watch : FairyGUI.GButton
	{
		public const string URL = "ui://4vlrwrmqgkf419";

		public FairyGUI.Controller c_button;
		public UI_Com_mian_watch m_icon;
		
		public static UI_Btn_Gun_watch CreateInstance()
		{
			return (UI_Btn_Gun_watch)FairyGUI.UIPackage.CreateObject("主界面", "Btn_Gun_watch");
		}

		public UI_Btn_Gun_watch()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (UI_Com_mian_watch)GetChildAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
