/*
 * Typed handle with no bound children: CreateInstance builds the Com_Img_Hongbao item from the
 * package, ConstructFromXML only runs the base build, and Dispose drops the instance from the
 * NotificationCenter first.
 */
namespace ZhuJieMian
{
	public class UI_Com_Img_Hongbao : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqhdpj4s";

		
		public static UI_Com_Img_Hongbao CreateInstance()
		{
			return (UI_Com_Img_Hongbao)FairyGUI.UIPackage.CreateObject("主界面", "Com_Img_Hongbao");
		}

		public UI_Com_Img_Hongbao()
		{
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
