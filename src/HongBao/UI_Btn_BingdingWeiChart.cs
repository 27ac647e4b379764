/*
 * Typed wrapper for Btn_BingdingWeiChart. It is a plain GComponent rather than a GButton, and its
 * only wired child is the text field at index 0.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_Btn_BingdingWeiChart : GComponent
	{
		public const string URL = "ui://4e681sndh98t2q";

		public GTextField m_title;
		public static UI_Btn_BingdingWeiChart CreateInstance()
		{
			return (UI_Btn_BingdingWeiChart)UIPackage.CreateObject("红包","Btn_BingdingWeiChart");
		}

		public UI_Btn_BingdingWeiChart()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Throws if a change to the layout puts a non-text child at index 0.
			m_title = (GTextField)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
