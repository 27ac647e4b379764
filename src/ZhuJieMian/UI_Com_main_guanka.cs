/*
 * Level progress panel: UpdateData shows the current and next level numbers and rebuilds a pooled
 * list with one UI_Com_guanka_list per page of the current level, marking each page's state.
 */
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_Com_main_guanka : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqt60r";

		public FairyGUI.GList m_List_guanka;
		public FairyGUI.GTextField m_level_num_1;
		public FairyGUI.GTextField m_level_num_2;
		/// <summary>
		/// Requires the fields bound by ConstructFromXML. Every item gets its controller set on
		/// each call, so reused pool items keep no old state. Example: 4 pages, User.page 1, isMain
		/// false gives indices 2, 1, 3, 3. If User.page is at or past the page count, no item gets
		/// 0 or 1.
		/// </summary>
		public void UpdateData(bool isMain)
		{
			m_level_num_1.text = UserDataManager.User.level + "";
			m_level_num_2.text = (UserDataManager.User.level + 1) + "";
			// Returning items to the pool first keeps repeated calls from stacking extra items.
			m_List_guanka.RemoveChildrenToPool();
			LevelInfoPO info = SingleBase<LevelDataManager>.Instance().GetLevelInfo(UserDataManager.User.level);
			for (int i = 0; i < info.page; i++)
			{
				UI_Com_guanka_list child = (UI_Com_guanka_list)m_List_guanka.AddItemFromPool();
				if (i == UserDataManager.User.page)
				{
					child.c_type.SetSelectedIndex(isMain?0:1);
				}
				else if (i < UserDataManager.User.page)
				{
					child.c_type.SetSelectedIndex(2);
				}
				else
				{
					child.c_type.SetSelectedIndex(3);
				}
			}
		}
		public static UI_Com_main_guanka CreateInstance()
		{
			return (UI_Com_main_guanka)FairyGUI.UIPackage.CreateObject("主界面", "Com_main_guanka");
		}

		public UI_Com_main_guanka()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_List_guanka = (FairyGUI.GList)GetChildAt(3);
			m_level_num_1 = (FairyGUI.GTextField)GetChildAt(4);
			m_level_num_2 = (FairyGUI.GTextField)GetChildAt(5);
			// OnCreate runs only after the three fields are bound, and OnDispose runs before base
			// disposal.
			OnCreate();
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);OnDispose();
			base.Dispose();
		}
		void OnDispose()
		{

		}

		void OnCreate()
		{

		}

	}
}
