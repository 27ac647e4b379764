/*
 * Shows one withdrawal record as a selectable list button. SetItem stores the record, fills the
 * tag label, the amount and a type icon, and then either locks the item or resets it to unlocked
 * and deselected. Selection is page 0 (off) or page 1 (on) of the c_select controller, which
 * UnSelect, Select and Lock all share.
 */
namespace HongBao
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;
	
	public class UI_hongbaolist_item : GButton
	{
		/// <summary>
		/// The last record given to SetItem, read through Po. It stays null until the first SetItem
		/// call.
		/// </summary>
		private TeldanexRedPacketManager.WithdrawListRespose _po;
		/// <summary>
		/// Set to true by Lock; SetItem clears it for an unfinished record.
		/// </summary>
		public bool isLock = false;

		public const string URL = "ui://4e681sndqmgix";

		public Controller c_select;
		public GImage m_select;
		public GImage m_bg_te;
		public GTextField m_task;
		public GLoader m_loader;
		public GTextField m_se;

		public TeldanexRedPacketManager.WithdrawListRespose Po {
			get{ return _po;}
		}
		/// <summary>
		/// Fills the item from one withdrawal record; a finished record leaves the item locked and
		/// greyed, and otherwise it is unlocked and deselected.
		/// </summary>
		public void SetItem(TeldanexRedPacketManager.WithdrawListRespose po)
		{
			_po = po;

			// Equals is called on tagtitle, so a null title throws here rather than taking the
			// empty branch.
			if(po.tagtitle.Equals(""))
			{
				this.m_task.text = "";
				this.m_bg_te.visible = false;
			}
			else
			{
				this.m_task.text = po.tagtitle;
				this.m_bg_te.visible = true;
			}

			// The amount is whole hundredths stored as text. int.Parse throws on anything that is
			// not an integer.
			int num_money = int.Parse(po.money);

			// For example, 1250 gives 12.5, which is shown as "12.50", while 300 gives 3, shown as
			// "3".
			double se_num = num_money/100.0f;
			if(num_money%100!=0)
			{
				this.m_se.text = se_num.ToString("0.00");
			}
			else
			{
				
				this.m_se.text = se_num.ToString("0");
			}

			//红包类型
			this.m_loader.visible = false;
			// Only tagtype values 1, 4 and 3 make the loader visible. Type 3 does not set a url,
			// so it shows whatever url the loader already has; any other type stays hidden.
			if(po.tagtype == 1)
			{
				this.m_loader.visible = true;
				this.m_loader.url = UIPackage.GetItemURL("红包", "img_hongbao3_i2");
			}
			else if (po.tagtype == 4)
			{
				this.m_loader.visible = true;
				this.m_loader.url = UIPackage.GetItemURL("红包", "img_hongbao3_i3");
			}
			else if(po.tagtype == 3)
			{
				this.m_loader.visible = true;
			}

			if (po.isFinish)
			{
				Lock();
			}
			else
			{
				// Undoes each effect of Lock, so an item locked by an earlier SetItem becomes
				// usable again.
				isLock = false;
				this.touchable = true;
				this.grayed = false;
				UnSelect();
			}
		}

		public void UnSelect()
		{
			this.c_select.SetSelectedIndex(0);
		}

		/// <summary>
		/// Does not check isLock. A locked item is not touchable, but direct calls can still select
		/// it.
		/// </summary>
		public void Select()
		{
			this.c_select.SetSelectedIndex(1);
		}

		/// <summary>
		/// Lock also forces page 0, so a locked item never shows as selected.
		/// </summary>
		public void Lock()
		{
			isLock = true;
			this.c_select.SetSelectedIndex(0);
			this.touchable = false;
			this.grayed = true;
		}

		public static UI_hongbaolist_item CreateInstance()
		{
			return (UI_hongbaolist_item)UIPackage.CreateObject("红包","hongbaolist_item");
		}

		public UI_hongbaolist_item()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_select = GetControllerAt(0);
			// Index 0 has no field. Indexes 1 to 5 must keep this order in the layout.
			m_select = (GImage)GetChildAt(1);
			m_bg_te = (GImage)GetChildAt(2);
			m_task = (GTextField)GetChildAt(3);
			m_loader = (GLoader)GetChildAt(4);
			m_se = (GTextField)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
