namespace ChengJiu
{
	using FairyGUI;

	public class ChengJiuBinder
	{
		/// <summary>
		/// Run before creating any achievement objects so the item extensions are in place.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(UI_AchievementUI.URL, typeof(UI_AchievementUI));
			UIObjectFactory.SetPackageItemExtension(UI_Com_list.URL, typeof(UI_Com_list));
		}
	}
}
