/*
 * Registers FairyGUI extension classes for the 教学 package and defines two button subclasses.
 * BindAll maps five package item URLs to classes. Once mapped, objects created from those items
 * are built as the subclass instead of a plain component. Each button subclass caches its
 * controller and children by index once its XML is applied, and detaches from NotificationCenter
 * on disposal.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace JiaoXue
{
	public class JiaoXueBinder
	{
		public static void BindAll()
		{
			// Registration must happen before objects are created, because items created earlier
			// stay plain GButton or GComponent instances.
			UIObjectFactory.SetPackageItemExtension(UI_Btn_tixian.URL, typeof(UI_Btn_tixian));
			UIObjectFactory.SetPackageItemExtension(UI_Popup.URL, typeof(UI_Popup));
			UIObjectFactory.SetPackageItemExtension(UI_TutorialUI.URL, typeof(UI_TutorialUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_shouxia.URL, typeof(UI_Btn_shouxia));
			UIObjectFactory.SetPackageItemExtension(UI_Click.URL, typeof(UI_Click));
		}
	}

	public class UI_Btn_shouxia : GButton
	{
		public const string URL = "ui://3msou9f0x4ck6";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_shouxia CreateInstance()
		{
			// The cast succeeds only after BindAll has registered this class for the item.
			return (UI_Btn_shouxia)UIPackage.CreateObject("教学","Btn_shouxia");
		}

		public UI_Btn_shouxia()
		{
		}
		
		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children and controllers are bound by position, so reordering them in the package
			// breaks these casts.
			this.c_button = GetControllerAt(0);
			this.m_icon = (GImage)this.GetChildAt(0);
		}
		
		override public void Dispose()
		{
			// Observers are removed before base disposal, while the object is still intact.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	public class UI_Btn_tixian : GButton
	{
		public const string URL = "ui://3msou9f0gigv8";

		public Controller c_button;
		public GImage m_icon;
		public GTextField m_title;
		public static UI_Btn_tixian CreateInstance()
		{
			return (UI_Btn_tixian)UIPackage.CreateObject("教学","Btn_tixian");
		}

		public UI_Btn_tixian()
		{
		}
		
		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.c_button = GetControllerAt(0);
			this.m_icon = (GImage)this.GetChildAt(0);
			this.m_title = (GTextField)this.GetChildAt(1);
		}
		
		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
