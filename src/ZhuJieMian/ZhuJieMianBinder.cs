namespace ZhuJieMian
{
	using FairyGUI;
	
	public class ZhuJieMianBinder
	{
		/// <summary>
		/// All the keys are different strings, so the calls can run in any order as long as they
		/// finish before creation.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqgkf419", typeof(UI_Btn_Gun_watch));
			// Entries that pass a class's URL constant follow that class. Literal entries must be
			// kept equal to their item's URL by hand.
			UIObjectFactory.SetPackageItemExtension(UI_NewGunCom.URL, typeof(UI_NewGunCom));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqwmrb48", typeof(UI_Com_gold));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqwmrb3j", typeof(UI_Com_win_anniuwz));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy1", typeof(UI_BattleUI));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi2y", typeof(UI_Com_mingzhonglv));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqt60r", typeof(UI_Com_main_guanka));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi31", typeof(UI_Com_wenzi));
			UIObjectFactory.SetPackageItemExtension(UI_NewGunUI.URL, typeof(UI_NewGunUI));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqhdpj4s", typeof(UI_Com_Img_Hongbao));
			// Both progress bars are bound here. Without these entries, their CreateInstance casts
			// fail.
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar4.URL, typeof(UI_ProgressBar4));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar1.URL, typeof(UI_ProgressBar1));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1o", typeof(UI_Com_bullet_2));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1l", typeof(UI_Com_diren));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy0", typeof(UI_MainUI));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqft654a", typeof(UI_GMUI));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqogh84r", typeof(UI_Com_hongbao_list));
			UIObjectFactory.SetPackageItemExtension(UI_OfflineCom.URL, typeof(UI_OfflineCom));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqwmrb3r", typeof(UI_Com_miaoshu));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy3", typeof(UI_BattleWinCom));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1n", typeof(UI_Com_bullet_1));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqt60z", typeof(UI_Com_mian_watch));
			UIObjectFactory.SetPackageItemExtension(UI_OfflineUI.URL, typeof(UI_OfflineUI));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmq95lj37", typeof(UI_BaotouCom));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqt60s", typeof(UI_Com_guanka_list));
			UIObjectFactory.SetPackageItemExtension(UI_Offline_Btn_Close.URL, typeof(UI_Offline_Btn_Close));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy2", typeof(UI_BattleWinUI));
			UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1m", typeof(UI_Com_bullet_item));
		}
	}
}
