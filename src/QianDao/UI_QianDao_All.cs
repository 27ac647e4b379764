/*
 * Defines the 签到 screen hierarchy: UI_SignInUI wraps a UI_SignInCom. That holds a GList, a
 * UI_Com_qiandao_seven and buttons typed from AllGlobal. Each class binds its fields by child
 * index in ConstructFromXML, and unregisters from NotificationCenter on Dispose. The nested casts
 * succeed only when every child class is registered as an extension before the root is created.
 */
namespace QianDao
{
	using UnityEngine;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_Com_qiandao_seven : GComponent
	{
		public const string URL = "ui://4cce81atwmrby";

		public GLoader m_icon;
		public GTextField m_titile;
		public static UI_Com_qiandao_seven CreateInstance()
		{
			return (UI_Com_qiandao_seven)UIPackage.CreateObject("签到", "Com_qiandao_seven");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Child 0 is not bound; binding starts at index 1.
			this.m_icon = (GLoader)this.GetChildAt(1);
			this.m_titile = (GTextField)this.GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	public class UI_SignInCom : GComponent
	{
		public const string URL = "ui://4cce81atjqzyj";

		public GImage m_1;
		public GList m_sign_list;
		public UI_Com_qiandao_seven m_sign_seven;
		public AllGlobal.UI_Btn_close m_btn_back;
		public AllGlobal.UI_Btn_Lv_2 m_btn_sign;
		public AllGlobal.UI_Btn_Lv_2 m_btn_signed;
		public Transition t_IN;
		public static UI_SignInCom CreateInstance()
		{
			return (UI_SignInCom)UIPackage.CreateObject("签到", "SignInCom");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_1 = (GImage)this.GetChildAt(0);
			// Indices 1 to 4 are skipped and stay reachable only through GetChildAt.
			this.m_sign_list = (GList)this.GetChildAt(5);
			// Needs the UI_Com_qiandao_seven registration from QianDaoBinder, or this cast fails.
			this.m_sign_seven = (UI_Com_qiandao_seven)this.GetChildAt(6);
			// These AllGlobal casts likewise need those button classes registered for their items.
			this.m_btn_back = (AllGlobal.UI_Btn_close)this.GetChildAt(7);
			this.m_btn_sign = (AllGlobal.UI_Btn_Lv_2)this.GetChildAt(8);
			this.m_btn_signed = (AllGlobal.UI_Btn_Lv_2)this.GetChildAt(9);
			// The entry animation is the component's first transition.
			this.t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	public class UI_SignInUI : GComponent
	{
		public const string URL = "ui://4cce81atjqzyi";

		public UI_SignInCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public static UI_SignInUI CreateInstance()
		{
			return (UI_SignInUI)UIPackage.CreateObject("签到", "SignInUI");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Child 0 is not bound; the inner component sits at index 1.
			this.m_com = (UI_SignInCom)this.GetChildAt(1);
			this.t_IN = GetTransitionAt(0);
			// IN and OUT are told apart only by transition order, index 0 then 1.
			this.t_OUT = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
