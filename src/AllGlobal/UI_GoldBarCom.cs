/*
 * Typed wrapper for the AllGlobal gold bar. CreateInstance builds it from the loaded package,
 * ConstructFromXML caches four children by index, and Dispose drops it from the shared
 * NotificationCenter before FairyGUI disposal.
 */
namespace AllGlobal
{
	public class UI_GoldBarCom : FairyGUI.GComponent
	{
		public const string URL = "ui://76o4yqjujj3m3m";

		public FairyGUI.GTextField m_point;
		public FairyGUI.GImage m_icon;
		public FairyGUI.GTextField m_gold;
		public UI_Btn_Add m_btn;
		
		public static UI_GoldBarCom CreateInstance()
		{
			return (UI_GoldBarCom)FairyGUI.UIPackage.CreateObject("AllGlobal", "GoldBarCom");
		}

		public UI_GoldBarCom()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_point = (FairyGUI.GTextField)GetChildAt(0);
			// Child 1 is skipped. Reordering children in the editor means updating these indices,
			// or a mismatched type makes the cast throw.
			m_icon = (FairyGUI.GImage)GetChildAt(2);
			m_gold = (FairyGUI.GTextField)GetChildAt(3);
			m_btn = (UI_Btn_Add)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
