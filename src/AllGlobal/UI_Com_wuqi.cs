/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
	public partial class UI_Com_wuqi : GComponent
	{
		/// <summary>
		/// Resource address of this component in its package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6013";

		public Controller c_type;
		public GImage m_hot;
		public UI_Com_wuqi_bottom m_btn_buy;
		public GTextField m_text_damage;
		public GTextField m_text_earnings;

		public static UI_Com_wuqi CreateInstance()
		{
			return (UI_Com_wuqi)UIPackage.CreateObject("AllGlobal", "Com_wuqi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Positional binding after the base call: controller 0, then children 1, 2, 3 and 5;
			// children 0 and 4 are left unbound.
			c_type = GetControllerAt(0);
			m_hot = (GImage)GetChildAt(1);
			// Child 2 must be created as UI_Com_wuqi_bottom, or the direct cast throws.
			m_btn_buy = (UI_Com_wuqi_bottom)GetChildAt(2);
			m_text_damage = (GTextField)GetChildAt(3);
			// The two text fields sit at indices 3 and 5, so the unbound child 4 between them must
			// stay in place.
			m_text_earnings = (GTextField)GetChildAt(5);
		}
		public override void Dispose()
		{
			// Unregisters from NotificationCenter before the base class disposes the component.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
