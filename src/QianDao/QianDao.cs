/*
 * Registers four classes for the 签到 package with FairyGUI and defines the daily sign-in list item.
 * The item caches seven children by index after construction and removes itself from
 * NotificationCenter on disposal.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace QianDao
{
	public class QianDaoBinder
	{
		public static void BindAll()
		{
			// These mappings must exist before any 签到 object is created, or the casts in
			// CreateInstance and parent components fail.
			UIObjectFactory.SetPackageItemExtension(UI_Com_qiandao_seven.URL, typeof(UI_Com_qiandao_seven));
			UIObjectFactory.SetPackageItemExtension(UI_Com_qiandao_item.URL, typeof(UI_Com_qiandao_item));
			UIObjectFactory.SetPackageItemExtension(UI_SignInUI.URL, typeof(UI_SignInUI));
			UIObjectFactory.SetPackageItemExtension(UI_SignInCom.URL, typeof(UI_SignInCom));
		}
	}

	public class UI_Com_qiandao_item : GComponent
	{
		public const string URL = "ui://4cce81atwmrbw";

		public GImage m_img_other_data;
		public GImage m_img_cur_data;
		public GLoader m_icon_gun;
		public GLoader m_icon;
		public GTextField m_gold_num;
		public GImage m_img_get;
		public GTextField m_titile;
		public static UI_Com_qiandao_item CreateInstance()
		{
			// The cast relies on BindAll having mapped this URL to UI_Com_qiandao_item.
			return (UI_Com_qiandao_item)UIPackage.CreateObject("签到","Com_qiandao_item");
		}

		public UI_Com_qiandao_item()
		{
		}
		
		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children 0 to 6 are bound in package order. A child of a different type at any index
			// throws InvalidCastException here.
			this.m_img_other_data = (GImage)this.GetChildAt(0);
			this.m_img_cur_data = (GImage)this.GetChildAt(1);
			this.m_icon_gun = (GLoader)this.GetChildAt(2);
			this.m_icon = (GLoader)this.GetChildAt(3);
			this.m_gold_num = (GTextField)this.GetChildAt(4);
			this.m_img_get = (GImage)this.GetChildAt(5);
			this.m_titile = (GTextField)this.GetChildAt(6);
		}
		
		override public void Dispose()
		{
			// Detaches this object from any NotificationCenter subscriptions before FairyGUI
			// releases it.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
