/*
 * Registers generated component classes for eight UI packages with FairyGUI; call this before
 * creating their components.
 */
using FairyGUI;

public class FairyGUIBinders
{
	public static void bindAll()
	{
		AllGlobal.AllGlobalBinder.BindAll();
		ZhuJieMian.ZhuJieMianBinder.BindAll();
		FengMian.FengMianBinder.BindAll();
		ChengJiu.ChengJiuBinder.BindAll();
		JiaoXue.JiaoXueBinder.BindAll();
		QiangXieKu.QiangXieKuBinder.BindAll();
		QianDao.QianDaoBinder.BindAll();
		HongBao.HongBaoBinder.BindAll();
	}
}
