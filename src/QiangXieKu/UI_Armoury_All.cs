/*
 * Defines the remaining seven 枪械库 components. A root UI wraps the main component, list cells mark
 * selection or lock state, and labelled progress bars show gun attributes. The types nest:
 * UI_ArmouryMainUI holds UI_ArmouryMainCom, which holds UI_Com_miaoshu rows, each holding a
 * UI_ProgressBar1. Every cast along that chain needs QiangXieKuBinder.BindAll to run before
 * creation. Each class caches children by position in ConstructFromXML and unregisters from
 * NotificationCenter in Dispose.
 */
namespace QiangXieKu
{
	using UnityEngine;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ArmouryMainUI : GComponent
	{
		public const string URL = "ui://4kdmt77ojqzy0";

		public UI_ArmouryMainCom m_com;
		public static UI_ArmouryMainUI CreateInstance()
		{
			return (UI_ArmouryMainUI)UIPackage.CreateObject("枪械库", "ArmouryMainUI");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Without registration the child would be a plain GComponent and this cast would throw
			// InvalidCastException.
			this.m_com = (UI_ArmouryMainCom)this.GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	public class UI_Com_ca_list : GComponent
	{
		public const string URL = "ui://4kdmt77ohhq12n";

		public GImage m_selected;
		public static UI_Com_ca_list CreateInstance()
		{
			return (UI_Com_ca_list)UIPackage.CreateObject("枪械库", "Com_ca_list");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Only the selection image at index 1 is bound; child 0 is left unnamed.
			this.m_selected = (GImage)this.GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	public class UI_Com_choice_item : GComponent
	{
		public const string URL = "ui://4kdmt77owmrbe";

		public GLoader m_icon;
		public GImage m_selected;
		public GGroup m_lock;
		public GImage m_bulb;
		public static UI_Com_choice_item CreateInstance()
		{
			return (UI_Com_choice_item)UIPackage.CreateObject("枪械库", "Com_choice_item");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_icon = (GLoader)this.GetChildAt(0);
			this.m_selected = (GImage)this.GetChildAt(1);
			// Indices 2 and 3 are skipped; the lock group is at 4 and the bulb image at 5.
			this.m_lock = (GGroup)this.GetChildAt(4);
			this.m_bulb = (GImage)this.GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	/// <summary>
	/// Derives from GLabel, so besides its cached children it also offers GLabel's title and icon
	/// properties.
	/// </summary>
	public class UI_Com_miaoshu : GLabel
	{
		public const string URL = "ui://4kdmt77owmrbl";

		public UI_ProgressBar1 m_bar;
		public GLoader m_icon;
		public static UI_Com_miaoshu CreateInstance()
		{
			return (UI_Com_miaoshu)UIPackage.CreateObject("枪械库", "Com_miaoshu");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// The bar child must itself be registered as UI_ProgressBar1 for this cast to succeed.
			this.m_bar = (UI_ProgressBar1)this.GetChildAt(0);
			this.m_icon = (GLoader)this.GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	/// <summary>
	/// The base GProgressBar construction runs first, so its own setup is complete before the bar
	/// image is cached.
	/// </summary>
	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://4kdmt77owmrbh";

		public GImage m_bar;
		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("枪械库", "ProgressBar1");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Child 0 is skipped; the fill image is at index 1.
			this.m_bar = (GImage)this.GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	public class UI_ProgressBar2 : GProgressBar
	{
		public const string URL = "ui://4kdmt77owmrb19";

		public GImage m_bar;
		public GTextField m_title;
		public static UI_ProgressBar2 CreateInstance()
		{
			return (UI_ProgressBar2)UIPackage.CreateObject("枪械库", "ProgressBar2");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_bar = (GImage)this.GetChildAt(1);
			// The text field at index 2 follows the fill image at 1.
			this.m_title = (GTextField)this.GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

	public class UI_com_gun_name : GComponent
	{
		public const string URL = "ui://4kdmt77oprzx2k";

		public GImage m_bulb;
		public GTextField m_name;
		public static UI_com_gun_name CreateInstance()
		{
			return (UI_com_gun_name)UIPackage.CreateObject("枪械库", "com_gun_name");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Both children are bound, index 0 as the bulb image and 1 as the name text.
			this.m_bulb = (GImage)this.GetChildAt(0);
			this.m_name = (GTextField)this.GetChildAt(1);
		}
		public override void Dispose()
		{
			// Same disposal order as the other components: observers first, then base.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
