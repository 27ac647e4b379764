/*
 * Registers eight classes for the 枪械库 package and defines the armoury's main component. That
 * component binds a large set of lists, labels, buttons, attribute rows, groups and one transition
 * by child index. Other binder classes do the same for the sign-in and tutorial packages.
 * Registration order among these calls does not matter, but all must precede creation of any 枪械库
 * object.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class QiangXieKuBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(UI_ArmouryMainUI.URL, typeof(UI_ArmouryMainUI));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar2.URL, typeof(UI_ProgressBar2));
			UIObjectFactory.SetPackageItemExtension(UI_Com_choice_item.URL, typeof(UI_Com_choice_item));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar1.URL, typeof(UI_ProgressBar1));
			// Registering UI_ArmouryMainCom lets UI_ArmouryMainUI cast its child 1 to this type.
			UIObjectFactory.SetPackageItemExtension(UI_ArmouryMainCom.URL, typeof(UI_ArmouryMainCom));
			UIObjectFactory.SetPackageItemExtension(UI_Com_ca_list.URL, typeof(UI_Com_ca_list));
			UIObjectFactory.SetPackageItemExtension(UI_com_gun_name.URL, typeof(UI_com_gun_name));
			UIObjectFactory.SetPackageItemExtension(UI_Com_miaoshu.URL, typeof(UI_Com_miaoshu));
		}
	}

	public class UI_ArmouryMainCom : GComponent
	{
		public const string URL = "ui://4kdmt77ojqzy1";

		public GList m_gun_list;
		public UI_com_gun_name m_name;
		public GTextField m_Text_jindu;
		public AllGlobal.UI_Btn_Left m_btn_left;
		public AllGlobal.UI_Btn_Right m_btn_right;
		public GList m_gun_xz_list;
		public GList m_gun_color_list;
		public GTextField m_have_des;
		public GGroup m_com_des;
		public UI_Com_miaoshu m_bar_atk;
		public UI_Com_miaoshu m_bar_zdl;
		public UI_Com_miaoshu m_bar_jdx;
		public GGroup m_com_attr;
		public AllGlobal.UI_Btn_Hui_2 m_btn_Lock;
		public AllGlobal.UI_Btn_Lv_2 m_btn_unLock;
		public AllGlobal.UI_Btn_Huang_2 m_Btn_try;
		public AllGlobal.UI_Btn_Lv_2 m_btn_change;
		public AllGlobal.UI_Btn_Lv_2 m_btn_use;
		public AllGlobal.UI_Btn_Huang_2 m_btn_get_vido;
		public GGroup m_com_btn;
		public UI_ProgressBar2 m_kill_bar;
		public GTextField m_kill_des;
		public GGroup m_com_kill;
		public GGroup m_com_gun;
		public AllGlobal.UI_Btn_Home m_btn_back;
		public AllGlobal.UI_GoldBarCom m_goldbar;
		public Transition t_IN;
		public static UI_ArmouryMainCom CreateInstance()
		{
			// The cast requires BindAll to have mapped this URL first.
			return (UI_ArmouryMainCom)UIPackage.CreateObject("枪械库","ArmouryMainCom");
		}

		public UI_ArmouryMainCom()
		{
		}
		
		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Indices follow the package's child order. Index 0 is skipped, as are 8 and 22
			// further down.
			this.m_gun_list = (GList)this.GetChildAt(1);
			this.m_name = (UI_com_gun_name)this.GetChildAt(2);
			this.m_Text_jindu = (GTextField)this.GetChildAt(3);
			this.m_btn_left = (AllGlobal.UI_Btn_Left)this.GetChildAt(4);
			this.m_btn_right = (AllGlobal.UI_Btn_Right)this.GetChildAt(5);
			this.m_gun_xz_list = (GList)this.GetChildAt(6);
			this.m_gun_color_list = (GList)this.GetChildAt(7);
			this.m_have_des = (GTextField)this.GetChildAt(9);
			// Groups are display-list children too, so m_com_des occupies index 10 like any other
			// element.
			this.m_com_des = (GGroup)this.GetChildAt(10);
			// These three attribute rows are UI_Com_miaoshu instances, which each bind their own
			// progress bar.
			this.m_bar_atk = (UI_Com_miaoshu)this.GetChildAt(11);
			this.m_bar_zdl = (UI_Com_miaoshu)this.GetChildAt(12);
			this.m_bar_jdx = (UI_Com_miaoshu)this.GetChildAt(13);
			this.m_com_attr = (GGroup)this.GetChildAt(14);
			// Buttons come from AllGlobal types, whose extension registration must also be in
			// place for these casts.
			this.m_btn_Lock = (AllGlobal.UI_Btn_Hui_2)this.GetChildAt(15);
			this.m_btn_unLock = (AllGlobal.UI_Btn_Lv_2)this.GetChildAt(16);
			this.m_Btn_try = (AllGlobal.UI_Btn_Huang_2)this.GetChildAt(17);
			this.m_btn_change = (AllGlobal.UI_Btn_Lv_2)this.GetChildAt(18);
			this.m_btn_use = (AllGlobal.UI_Btn_Lv_2)this.GetChildAt(19);
			this.m_btn_get_vido = (AllGlobal.UI_Btn_Huang_2)this.GetChildAt(20);
			this.m_com_btn = (GGroup)this.GetChildAt(21);
			// Index 22 is skipped; the kill-count bar sits at 23.
			this.m_kill_bar = (UI_ProgressBar2)this.GetChildAt(23);
			this.m_kill_des = (GTextField)this.GetChildAt(24);
			this.m_com_kill = (GGroup)this.GetChildAt(25);
			this.m_com_gun = (GGroup)this.GetChildAt(26);
			this.m_btn_back = (AllGlobal.UI_Btn_Home)this.GetChildAt(27);
			this.m_goldbar = (AllGlobal.UI_GoldBarCom)this.GetChildAt(28);
			// The component exposes one entry transition, at index 0.
			this.t_IN = GetTransitionAt(0);
		}
		
		override public void Dispose()
		{
			// Removes NotificationCenter observers registered for this object before base
			// disposal.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
