namespace ChengJiu
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	/// <summary>
	/// One achievement row: the current stage's title, progress and gold award, and the claim
	/// button of a finished stage.
	/// </summary>
	public class UI_Com_list : GComponent
	{
		public const string URL = "ui://5cj2ktqma1";

		public GTextField m_title;
		public AllGlobal.UI_ProgressBar4 m_progress;
		public GTextField m_text_progress;
		public GTextField m_award;
		public AllGlobal.UI_Btn_Lv_1 m_btn_get;
		public GImage m_img_done;

		/// <summary>
		/// Status 0 shows the claim button greyed, 1 makes it claimable, 2 (all stages done) shows
		/// the done mark instead.
		/// </summary>
		public void Init(AchievementInfoPO po)
		{
			int value = AchievementUtils.GetInfo(po.id);
			int stage = AchievementUtils.GetStage(value);
			int status = AchievementUtils.GetStatus(value);
			int stageTimes = AchievementUtils.GetStageTimes(po, stage);
			int times = Mathf.Min(AchievementUtils.GetTimes(value), stageTimes);
			int drops = AchievementUtils.GetStageDrops(po, stage);

			m_title.text = AchievementUtils.GetTitle(po, stageTimes);
			m_progress.value = times * 100f / stageTimes;
			m_text_progress.text = times + "/" + stageTimes;
			m_award.text = drops + "";
			m_btn_get.visible = status != 2;
			m_btn_get.grayed = status == 0;
			m_btn_get.touchable = status == 1;
			m_img_done.visible = status == 2;
			m_btn_get.onClick.Set(delegate
			{
				UserDataManager.AddCurrency(CurrencyType.gold, drops);
				UserDataManager.SaveCurrency();
				// Posts ACHIEVEMENT_STATE, which rebuilds the list this row belongs to.
				AchievementUtils.UpdateStage(po.id);
			});
		}

		public static UI_Com_list CreateInstance()
		{
			return (UI_Com_list)UIPackage.CreateObject("成就","Com_list");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is the unbound background.
			m_title = (GTextField)GetChildAt(1);
			m_progress = (AllGlobal.UI_ProgressBar4)GetChildAt(2);
			m_text_progress = (GTextField)GetChildAt(3);
			m_award = (GTextField)GetChildAt(4);
			m_btn_get = (AllGlobal.UI_Btn_Lv_1)GetChildAt(5);
			m_img_done = (GImage)GetChildAt(6);
		}
	}
}
