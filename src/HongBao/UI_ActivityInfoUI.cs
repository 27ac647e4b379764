/*
 * Typed wrapper for ActivityInfoUI. It holds the UI_ActivityInfoCom at child 1, with its IN and
 * OUT transitions at indexes 0 and 1.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_ActivityInfoUI : GComponent
	{
		public const string URL = "ui://4e681sndjqzy0";

		public UI_ActivityInfoCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public static UI_ActivityInfoUI CreateInstance()
		{
			return (UI_ActivityInfoUI)UIPackage.CreateObject("红包","ActivityInfoUI");
		}

		public UI_ActivityInfoUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This cast succeeds only if HongBaoBinder registered UI_ActivityInfoCom before this
			// object was created. Otherwise it throws.
			m_com = (UI_ActivityInfoCom)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
