namespace HongBao
{
	using FairyGUI;
	
	public class HongBaoBinder
	{
		/// <summary>
		/// Each call adds one URL-to-type pair. All the keys are different strings, so the calls
		/// can run in any order, as long as every one finishes before the first item is created.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyd", typeof(UI_RedPacketCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy5", typeof(UI_InvitationCodeCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyh", typeof(UI_ClockInTaskCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb1z", typeof(UI_Com_daka));
			// Entries that pass a class's URL constant follow that class if its item id changes.
			// Literal entries have to be kept equal to their item's URL by hand.
			UIObjectFactory.SetPackageItemExtension(UI_Btn_guanbi.URL, typeof(UI_Btn_guanbi));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2f", typeof(UI_Com_tixianfuzhi_1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy8", typeof(UI_GetMoneyRecord));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2o", typeof(UI_Com_yq_head));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_lijitixian.URL, typeof(UI_Btn_lijitixian));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyc", typeof(UI_RedPacketUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_fanhui.URL, typeof(UI_Btn_fanhui));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndambp30", typeof(UI_Com_Tixian_Disc));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyg", typeof(UI_ClockInTaskUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Jiesuanxieyi.URL, typeof(UI_Btn_Jiesuanxieyi));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy4", typeof(UI_InvitationCodeUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb1y", typeof(UI_ProgressBar1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2i", typeof(UI_Com_tixianfuzhi_2));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2e", typeof(UI_Btn_xianetixian));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy7", typeof(UI_GetMoneyListCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndqmgio", typeof(UI_Btn_tixianjilu));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_tixian.URL, typeof(UI_Btn_tixian));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_fanhui_black.URL, typeof(UI_Btn_fanhui_black));
			UIObjectFactory.SetPackageItemExtension(UI_ActivityInfoUI.URL, typeof(UI_ActivityInfoUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2b", typeof(UI_Com_tx_head_mask));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyf", typeof(UI_RedPacketDetailsCom));
			UIObjectFactory.SetPackageItemExtension(UI_ActivityInfoCom.URL, typeof(UI_ActivityInfoCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndyp7g2v", typeof(UI_Com_Tixian_Prog));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndambp2z", typeof(UI_Com_Tixian_Cond));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyb", typeof(UI_InviteFriendCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_shouxia.URL, typeof(UI_Btn_shouxia));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy6", typeof(UI_GetMoneyListUI));
			// Registering this class means objects created from its URL come out as
			// UI_hongbaolist_item. That is what lets SetItem, Select and Lock be called on them.
			UIObjectFactory.SetPackageItemExtension(UI_hongbaolist_item.URL, typeof(UI_hongbaolist_item));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndyp7g2s", typeof(UI_Com_Tixian_List));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2p", typeof(UI_Com_yq_head_mask));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzya", typeof(UI_InviteFriendUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_BingdingWeiChart.URL, typeof(UI_Btn_BingdingWeiChart));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzye", typeof(UI_RedPacketDetailsUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy3", typeof(UI_GetMoneyMainCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_fuzhi.URL, typeof(UI_Btn_fuzhi));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndqmgi15", typeof(UI_Com_tixian_item));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2c", typeof(UI_Com_tx_head));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy2", typeof(UI_GetMoneyMainUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy9", typeof(UI_GetMoneyRecordCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_agree.URL, typeof(UI_Btn_agree));
		}
	}
}
