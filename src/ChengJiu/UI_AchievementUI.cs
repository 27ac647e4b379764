/*
 * Binds the achievement screen from the 成就 package. ConstructFromXML casts children by position,
 * so reordering them in the editor breaks the casts.
 */
namespace ChengJiu
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_AchievementUI : GComponent
	{
		public const string URL = "ui://5cj2ktqma0";

		public AllGlobal.UI_Btn_Home m_btn_back;
		public GList m_list;
		public static UI_AchievementUI CreateInstance()
		{
			return (UI_AchievementUI)UIPackage.CreateObject("成就","AchievementUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background.
			m_btn_back = (AllGlobal.UI_Btn_Home)GetChildAt(1);
			m_list = (GList)GetChildAt(2);
		}
	}
}
