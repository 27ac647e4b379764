/*
 * Shows a seven-day sign-in window built from the server's sign list, matched by day to SignInfoPO
 * config. ReStart takes the claimable entry (canget) as _curSignData and its config as _curInfo,
 * placing days 1 to 6 in a pooled list and day 7 in a fixed panel. SignClick asks the server to
 * award that day, and on success SignAward delivers the reward by rewardType: a red packet, gold
 * with a coin animation, a new-gun popup or the money screen. _point keeps the gold item's icon as
 * the start of the coin animation.
 */
using QianDao;
using System.Collections;
using FairyGUI;
using UnityEngine;

public class FUIWindow_SignInUIVO : FUIWindowBase
{
	protected UI_SignInUI _fui;

	public override void InitOnAwake()
	{
		this._fui.m_com.m_btn_back.onClick.Add(new EventCallback0(this.OnClose));
		this._fui.m_com.m_btn_sign.onClick.Add(new EventCallback0(this.SignClick));
	}

	/// <summary>
	/// Linear search by day; returns null when the server list has no entry for that day, and
	/// ReStart then skips the day.
	/// </summary>
	private TeldanexRedPacketManager.GetSingListRespose GetData(int day)
	{
		TeldanexRedPacketManager.GetSingListRespose[] signList = TeldanexRedPacketManager.Instance.GetSignList();
		for (int i = 0; i < signList.Length; i++)
		{
			if (signList[i].day == day)
			{
				return signList[i];
			}
		}
		return null;
	}

	public override void ReStart()
	{
		this._fui.m_com.m_sign_list.RemoveChildrenToPool();
		// Days run 1 to 7; day 7 goes to the separate m_sign_seven panel instead of the list.
		for (int i = 1; i <= 7; i++)
		{
			TeldanexRedPacketManager.GetSingListRespose data = this.GetData(i);
			if (data != null)
			{
				SignInfoPO info = PropertyManager.GetValue<SignInfoPO>(i);
				if (i < 7)
				{
					UI_Com_qiandao_item item = this._fui.m_com.m_sign_list.AddItemFromPool() as UI_Com_qiandao_item;
					item.data = info;
					item.m_titile.text = info.des;
					if (data != null)
					{
						if (data.canget)
						{
							// If several entries are claimable, the last one processed becomes
							// _curSignData.
							this._curSignData = data;
						}
						item.m_img_cur_data.visible = data.canget;
						item.m_img_other_data.visible = !data.canget;
						item.m_img_get.visible = data.isalreadyget;
					}
					// The gold count shows only for type 1, and the plain icon is swapped for the
					// gun icon only for type 2; each type loads its icon from a different package.
					item.m_gold_num.visible = (info.rewardType == 1);
					item.m_icon.visible = (info.rewardType != 2);
					item.m_icon_gun.visible = (info.rewardType == 2);
					if (info.rewardType == 0)
					{
						item.m_icon.url = UIPackage.GetItemURL("签到", info.icon);
					}
					else if (info.rewardType == 1)
					{
						// The gold item's icon is kept as the spawn point for the coin animation
						// in SignAward.
						this._point = item.m_icon;
						item.m_gold_num.text = "x" + info.rewardId;
						item.m_icon.url = UIPackage.GetItemURL("AllGlobal", info.icon);
					}
					else if (info.rewardType == 2)
					{
						item.m_icon_gun.url = UIPackage.GetItemURL("枪械库", info.icon);
					}
				}
				else
				{
					this._fui.m_com.m_sign_seven.m_titile.text = info.des;
					this._fui.m_com.m_sign_seven.m_icon.url = UIPackage.GetItemURL("签到", info.icon);
					if (data.canget)
					{
						this._curSignData = data;
					}
				}
				// _curInfo is matched in the same pass, so it pairs with the day of the claimable
				// entry.
				if (this._curSignData != null && i == this._curSignData.day)
				{
					this._curInfo = info;
				}
			}
		}
		this.UpdateSignBtn();
		if (this._curSignData != null)
		{
			// A day still to claim keeps the sign button and delays the back button; an already
			// claimed day shows the signed button. When no entry is claimable, the buttons are
			// left as they were and only the delay is set.
			if (this._curSignData.canget && !this._curSignData.isalreadyget)
			{
				UIUtils.SetButtonDelayTime(this._fui.m_com.m_btn_back, Global.NEXT_BTN_DELAYTIME, 1f);
				return;
			}
			this._fui.m_com.m_btn_sign.visible = false;
			this._fui.m_com.m_btn_signed.visible = true;
			return;
		}
		else
		{
			UIUtils.SetButtonDelayTime(this._fui.m_com.m_btn_back, Global.NEXT_BTN_DELAYTIME, 1f);
		}
	}

	private void UpdateSignBtn()
	{
		if (this._curSignData != null)
		{
			if (this._curSignData.canget && !this._curSignData.isalreadyget)
			{
				this._fui.m_com.m_btn_sign.visible = true;
				this._fui.m_com.m_btn_signed.visible = false;
				return;
			}
			this._fui.m_com.m_btn_sign.visible = false;
			this._fui.m_com.m_btn_signed.visible = true;
		}
	}

	private void SignClick()
	{
		if (this._curSignData == null)
		{
			return;
		}
		UIUtils.ShowWait();
		// The wait indicator covers the request; on success the local entry is marked claimed
		// before the reward is delivered and red-dot refresh is posted.
		TeldanexRedPacketManager.Instance.GetAward(this._curSignData.day, delegate(int type, string desc, bool award)
		{
			UIUtils.HideWait();
			if (award)
			{
				this._curSignData.isalreadyget = true;
				this.SignAward();
				NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
				Statistics.SignSucceed(this._curSignData.day);
			}
			else
			{
				UIUtils.ShowAutoTip("今天已经签到，请明天再来！");
			}
		});
	}

	/// <summary>
	/// Type 0 opens a red packet and closes the window at once without waiting for the reply, whose
	/// redamount is parsed and shown in a details popup; type 1 adds gold now and closes after the
	/// Close coroutine's 1.2 s delay so the coins can fly from _point; type 2 opens NewGunUI with
	/// [rewardId, null]; type 3 opens the money screen; other types do nothing.
	/// </summary>
	private void SignAward()
	{
		if (this._curInfo == null)
		{
			return;
		}
		int rewardType = this._curInfo.rewardType;
		if (rewardType == 0)
		{
			TeldanexRedPacketManager.RedPacketType redType = TeldanexRedPacketManager.RedPacketType.noraml2;
			UIUtils.ShowWait();
			TeldanexRedPacketManager.Instance.OpenRedPacket(redType, 1, 0, delegate(int type, string desc, TeldanexRedPacketManager.RedOpenRespose respose)
			{
				UIUtils.HideWait();
				if (type == 1)
				{
					SingleBase<RedPackManager>.Instance().UpdateMoney();
					int amount = int.Parse(respose.redamount);
					this.ShowDetails(amount, redType);
					return;
				}
				UIUtils.ShowAutoTip(desc);
			});
			this.OnClose();
			return;
		}
		if (rewardType == 1)
		{
			UIUtils.ShowWait();
			SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(this.Close());
			SingleBase<CoinFlyManager>.Instance().UISpawnGold(this._point, 2, null);
			UserDataManager.AddCurrency(CurrencyType.gold, this._curInfo.rewardId);
			return;
		}
		if (rewardType == 2)
		{
			this.OnClose();
			ArrayList arrayList = new ArrayList();
			arrayList.Add(this._curInfo.rewardId);
			arrayList.Add(null);
			FUIPopupManager.Show(FUIWindowId.NewGunUI, arrayList);
			return;
		}
		if (rewardType != 3)
		{
			return;
		}
		this.OnClose();
		UIUtils.MainToMoneyMain();
	}

	private IEnumerator Close()
	{
		yield return new WaitForSeconds(1.2f);
		UIUtils.HideWait();
		this.OnClose();
		yield break;
	}

	private void ShowDetails(float money, TeldanexRedPacketManager.RedPacketType redType)
	{
		ArrayList arrayList = new ArrayList();
		arrayList.Add(redType);
		arrayList.Add(money);
		FUIPopupManager.Show(FUIWindowId.RedPacketDetailsUI, arrayList);
	}

	private void OnClose()
	{
		// Resumes the rocket tutorial step and saves currency so that gold added in SignAward is
		// stored.
		FUIPopupManager.Close(this, false);
		SingleBase<TutorialManager>.Instance().Resume_First_Try_RPG();
		UserDataManager.SaveCurrency();
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/QianDao");
		UI_SignInUI form = UI_SignInUI.CreateInstance();
		GRoot.inst.AddChild(form);
		FUIWindow_SignInUIVO windowVO = new FUIWindow_SignInUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		this._fui = (UI_SignInUI)window;
	}

	private SignInfoPO _curInfo;

	private TeldanexRedPacketManager.GetSingListRespose _curSignData;

	private GObject _point;
}
