/*
 * Drives the armoury screen: a looping carousel of guns, a thumbnail strip marking the current
 * gun, a skin list for the gun's suit, and action buttons whose visibility follows the user's
 * state for that gun. ReStart takes the equipped gun as _curGun and its position as _curIndex,
 * builds both lists and refreshes the panels. When a scroll of the carousel ends, OnScrollEnd
 * reads the gun index stored on the item in view and runs the same refresh. _curGun, _curIndex and
 * _curGunCom are shared by every refresh method, and UpdateCurGunInfo writes icons through
 * _curGunCom, so an item must be assigned to it first. The unlock, change, video and try actions
 * equip or grant the gun and return to the main screen.
 */
using AllGlobal;
using QiangXieKu;
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class FUIWindow_ArmouryMainUIVO : FUIWindowBase
{
	/// <summary>
	/// Assigned by SetWindow; InitOnAwake and every refresh read through it.
	/// </summary>
	protected UI_ArmouryMainUI _fui;

	public override void InitOnAwake()
	{
		this._fui.m_com.m_btn_back.onClick.Add(new EventCallback0(this.OnClose));
		this._fui.m_com.m_btn_left.onClick.Add(new EventCallback0(this.TurnLeft));
		this._fui.m_com.m_btn_right.onClick.Add(new EventCallback0(this.TurnRight));
		this._fui.m_com.m_btn_get_vido.onClick.Add(new EventCallback0(this.VoideGet));
		this._fui.m_com.m_btn_use.onClick.Add(delegate()
		{
			this.OnClose();
		});
		// Ownership is stored first, then the gun is equipped, then the window closes.
		this._fui.m_com.m_btn_unLock.onClick.Add(delegate()
		{
			UserDataManager.SetOwnedGun(this._curGun.id);
			SingleMonoBase<GunManager>.GetInstance().ChangeGun(this._curGun.id);
			this.OnClose();
		});
		this._fui.m_com.m_btn_change.onClick.Add(delegate()
		{
			SingleMonoBase<GunManager>.GetInstance().ChangeGun(this._curGun.id);
			this.OnClose();
		});
		// UpdateCurrency's Notification parameter is there only to fit the handler signature; the
		// gold label is re-read whenever update_currency is posted.
		NotificationCenter.DefaultCenter().AddObserver(this, new NotificationCenter.NotificationHandler(this.UpdateCurrency), "update_currency");
	}

	public override void ReStart()
	{
		// GetInfo returns the gun's info and writes its position in guns into _curIndex, which
		// later drives the strip highlight and ScrollToView.
		this._curGun = SingleBase<GunDataManager>.Instance().GetInfo(UserDataManager.User.curGunId, out this._curIndex);
		this.UpdateGunList();
		this.UpdateCurrency(null);
		this.UpdateCurGun();
		this.TurnBtnBulb();
		this.UpdateSelected();
		ADDataManager.ShowBanner(true);
	}

	private void UpdateGunList()
	{
		// Thumbnails are rebuilt from the pool, and each one's data is the index GetInfo reports
		// for that gun, which UpdateSelected compares with _curIndex.
		this._fui.m_com.m_gun_xz_list.RemoveChildrenToPool();
		for (int i = 0; i < SingleBase<GunDataManager>.Instance().guns.Count; i++)
		{
			int index = 0;
			GunInfoPO info = SingleBase<GunDataManager>.Instance().guns[i];
			SingleBase<GunDataManager>.Instance().GetInfo(info.id, out index);
			(this._fui.m_com.m_gun_xz_list.AddItemFromPool() as UI_Com_ca_list).data = index;
		}
		// In a virtual, looping list only visible children exist and items repeat, so child
		// indexes and item indexes differ; SetCurGunItem converts between them. numItems is set
		// last, after the renderer and the scroll callback are attached.
		this._fui.m_com.m_gun_list.SetVirtualAndLoop();
		this._fui.m_com.m_gun_list.itemRenderer = new ListItemRenderer(this.RenderListItem);
		this._fui.m_com.m_gun_list.scrollPane.onScrollEnd.Set(new EventCallback1(this.OnScrollEnd));
		this._fui.m_com.m_gun_list.numItems = SingleBase<GunDataManager>.Instance().guns.Count;
	}

	/// <summary>
	/// Called by the virtual list for item i; the item is drawn with the gun's active skin from
	/// GetCurSkinGun, and its data keeps the gun's index for OnScrollEnd.
	/// </summary>
	private void RenderListItem(int i, GObject obj)
	{
		int index = 0;
		GunInfoPO info = SingleBase<GunDataManager>.Instance().guns[i];
		SingleBase<GunDataManager>.Instance().GetInfo(info.id, out index);
		info = SingleBase<GunDataManager>.Instance().GetCurSkinGun(info);
		UI_ProgressBar4 item = obj as UI_ProgressBar4;
		item.data = index;
		// Vector3.zero serves as the "not yet captured" marker: the first rendered item's position
		// becomes the base, and each gun's setPos[0] and setPos[1] are offsets from it, e.g. base
		// (100,50,0) with setPos [10,-5] gives (110,45,0).
		if (this.gunSetpos == Vector3.zero)
		{
			this.gunSetpos = item.m_child.position;
		}
		item.m_child.m_icon_bg.icon = UIPackage.GetItemURL("枪械库", info.icon_bar_bg);
		item.m_child.m_bar.icon = UIPackage.GetItemURL("枪械库", info.icon_bar);
		// Items are recycled, so scale and position are rewritten on every render rather than left
		// from a previous gun.
		item.m_child.scaleX = 1f;
		item.m_child.scaleY = 1f;
		item.m_child.scaleX = info.setScale;
		item.m_child.scaleY = info.setScale;
		item.m_child.position = new Vector3(this.gunSetpos.x + info.setPos[0], this.gunSetpos.y + info.setPos[1], this.gunSetpos.z);
		UserGun gunData = UserDataManager.GetGunData(info.id);
		// Lock and UnLockThe both gray the icon, but only UnLockThe shows the bar, filled from the
		// user's unlockGun.progress.
		item.m_child.m_icon_bg.grayed = (gunData.type == GunDataType.Lock || gunData.type == GunDataType.UnLockThe);
		item.m_child.m_bar.visible = (gunData.type == GunDataType.UnLockThe);
		if (gunData.type == GunDataType.UnLockThe)
		{
			item.m_child.value = UserDataManager.User.unlockGun.progress;
		}
		// The item whose suit matches the current gun becomes _curGunCom; for any other item the
		// current item is taken from what is in view.
		if (this._curGun.suitId == info.suitId)
		{
			this._curGunCom = item;
			return;
		}
		this.SetCurGunItem();
	}

	private void SetCurGunItem()
	{
		int firstChildInView = this._fui.m_com.m_gun_list.GetFirstChildInView();
		// The first index in view is folded into 0..numItems-1 with modulo, e.g. 12 with 5 items
		// gives 2, then mapped to a child index; the bounds check leaves _curGunCom unchanged when
		// no such child exists.
		int itemIndex = firstChildInView % this._fui.m_com.m_gun_list.numItems;
		int childIndex = this._fui.m_com.m_gun_list.ItemIndexToChildIndex(itemIndex);
		if (childIndex < this._fui.m_com.m_gun_list.numChildren)
		{
			this._curGunCom = (UI_ProgressBar4)this._fui.m_com.m_gun_list.GetChildAt(childIndex);
		}
	}

	private void OnScrollEnd(EventContext context)
	{
		this.SetCurGunItem();
		// The item's data is the gun index set in RenderListItem; the gun is then replaced by its
		// active skin so the panel shows that variant.
		this._curIndex = (int)this._curGunCom.data;
		this._curGun = SingleBase<GunDataManager>.Instance().guns[this._curIndex];
		this._curGun = SingleBase<GunDataManager>.Instance().GetCurSkinGun(this._curGun);
		this.UpdateCurGun();
		this.TurnBtnBulb();
		this.UpdateSelected();
	}

	private void UpdateSelected()
	{
		for (int i = 0; i < this._fui.m_com.m_gun_xz_list.numChildren; i++)
		{
			UI_Com_ca_list item = this._fui.m_com.m_gun_xz_list.GetChildAt(i) as UI_Com_ca_list;
			int index = (int)item.data;
			item.m_selected.visible = (index == this._curIndex);
		}
		// The range check keeps an out-of-range _curIndex from reaching ScrollToView; the strip
		// highlight runs regardless.
		if (this._curIndex >= 0 && this._curIndex < SingleBase<GunDataManager>.Instance().guns.Count)
		{
			this._fui.m_com.m_gun_list.ScrollToView(this._curIndex);
		}
	}

	private void UpdateCurGun()
	{
		if (this._curGun != null)
		{
			UserGun gunData = UserDataManager.GetGunData(this._curGun.id);
			// The order matters: UpdateTryBtn reads the visibility of the video, change and use
			// buttons that UpdateCurGunInfo has just set.
			this.SetGunSkinList(gunData);
			this.UpdateCurGunInfo(gunData);
			this.UpdateTryBtn();
		}
	}

	/// <summary>
	/// Resets the panel to description and attribute mode, then shows buttons by state: Unclaimed
	/// shows the video button, Owned shows use or change, Lock and UnLockThe show the lock button.
	/// </summary>
	private void UpdateCurGunInfo(UserGun gun)
	{
		this._fui.m_com.m_name.m_name.text = this._curGun.name;
		this._fui.m_com.m_com_kill.visible = false;
		this._fui.m_com.m_com_des.visible = true;
		this._fui.m_com.m_com_attr.visible = true;
		this._fui.m_com.m_btn_unLock.visible = false;
		this._fui.m_com.m_have_des.text = this._curGun.des;
		// Attributes 1 to 3 are shown as a percent of Global.MAX_DEFLEVEL, e.g. attr 3 with a
		// maximum of 10 gives 30.
		this._fui.m_com.m_bar_atk.m_bar.value = (float)gun.attr[1] / Global.MAX_DEFLEVEL * 100f;
		this._fui.m_com.m_bar_zdl.m_bar.value = (float)gun.attr[2] / Global.MAX_DEFLEVEL * 100f;
		this._fui.m_com.m_bar_jdx.m_bar.value = (float)gun.attr[3] / Global.MAX_DEFLEVEL * 100f;
		this._fui.m_com.m_btn_get_vido.visible = (gun.type == GunDataType.Unclaimed);
		this._fui.m_com.m_btn_get_vido.m_bulb.visible = (gun.type == GunDataType.Unclaimed);
		this._fui.m_com.m_btn_use.visible = (gun.type == GunDataType.Owned);
		this._fui.m_com.m_btn_change.visible = (gun.type == GunDataType.Owned);
		this._fui.m_com.m_btn_Lock.visible = (gun.type == GunDataType.UnLockThe || gun.type == GunDataType.Lock);
		this._fui.m_com.m_Text_jindu.visible = (gun.type == GunDataType.UnLockThe);
		if (gun.type == GunDataType.UnLockThe)
		{
			this._fui.m_com.m_Text_jindu.text = "新武器已解锁" + (int)UserDataManager.User.unlockGun.progress + "%";
		}
		if (gun.type == GunDataType.Owned)
		{
			// An owned gun that GunManager already has equipped shows the enabled use button;
			// otherwise only the change button shows.
			bool isEquipped = this._curGun.id == SingleMonoBase<GunManager>.GetInstance()._curGun.data.gunId;
			this._fui.m_com.m_btn_use.visible = isEquipped;
			this._fui.m_com.m_btn_use.enabled = isEquipped;
			this._fui.m_com.m_btn_change.visible = !isEquipped;
		}
		// The carousel item's icons are rewritten so that picking a skin also changes the big gun
		// picture.
		this._curGunCom.m_child.m_icon_bg.icon = UIPackage.GetItemURL("枪械库", this._curGun.icon_bar_bg);
		this._curGunCom.m_child.m_bar.icon = UIPackage.GetItemURL("枪械库", this._curGun.icon_bar);
	}

	private void SetGunSkinList(UserGun gun)
	{
		List<GunInfoPO> suitList = SingleBase<GunDataManager>.Instance().GetSuitList(this._curGun.suitId);
		// The list is hidden unless the suit exists and the gun is Owned or Unclaimed, but it is
		// still rebuilt whenever a suit list exists.
		this._fui.m_com.m_gun_color_list.visible = (suitList != null && (gun.type == GunDataType.Owned || gun.type == GunDataType.Unclaimed));
		if (suitList != null)
		{
			this._fui.m_com.m_gun_color_list.RemoveChildrenToPool();
			for (int i = 0; i < suitList.Count; i++)
			{
				UserGun gunData = UserDataManager.GetGunData(suitList[i].id);
				UI_Com_choice_item item = this._fui.m_com.m_gun_color_list.AddItemFromPool() as UI_Com_choice_item;
				item.m_icon.url = UIPackage.GetItemURL("枪械库", suitList[i].icon_skin);
				item.m_lock.visible = (gunData.type != GunDataType.Owned);
				item.m_selected.visible = (suitList[i].id == this._curGun.id);
				// The bulb marks an Unclaimed skin or one that CheckGunUnLockSkin reports against
				// suitList[0], the suit's first entry; each item's data keeps its GunInfoPO for
				// ClickGunSkin.
				item.m_bulb.visible = (gunData.type == GunDataType.Unclaimed || SingleBase<GunDataManager>.Instance().CheckGunUnLockSkin(suitList[i], suitList[0]));
				item.data = suitList[i];
			}
			this._fui.m_com.m_gun_color_list.onClickItem.Add(new EventCallback1(this.ClickGunSkin));
		}
	}

	private void ClickGunSkin(EventContext context)
	{
		// Read before _curGun is replaced, so isOwn reflects the gun shown before the click, not
		// the clicked skin.
		bool isOwn = UserDataManager.GetGunData(this._curGun.id).type == GunDataType.Owned;
		UI_Com_choice_item clicked = (UI_Com_choice_item)context.data;
		for (int i = 0; i < this._fui.m_com.m_gun_color_list.numChildren; i++)
		{
			UI_Com_choice_item item = this._fui.m_com.m_gun_color_list.GetChildAt(i) as UI_Com_choice_item;
			item.m_selected.visible = (item == clicked);
		}
		this._curGun = (GunInfoPO)clicked.data;
		// UpdateCurGunInfo resets the panel first; UpdataGunInfoBySkin then overrides it for skins
		// that are neither Owned nor Unclaimed.
		this.UpdateCurGunInfo(UserDataManager.GetGunData(this._curGun.id));
		this.UpdataGunInfoBySkin(UserDataManager.GetGunData(this._curGun.id), isOwn);
	}

	/// <summary>
	/// tryGun picks the skin's unlock route: 3 shows the video button with attributes, 4 uses the
	/// kill count and 5 the headshot count, both read from the user data of the suit's first gun;
	/// other values only switch to the kill panel.
	/// </summary>
	private void UpdataGunInfoBySkin(UserGun sgun, bool isOwn)
	{
		if (sgun.type == GunDataType.Owned || sgun.type == GunDataType.Unclaimed)
		{
			return;
		}
		this._fui.m_com.m_com_kill.visible = true;
		this._fui.m_com.m_com_des.visible = false;
		this._fui.m_com.m_com_attr.visible = false;
		this._curGunCom.m_child.m_icon_bg.grayed = !isOwn;
		this._fui.m_com.m_kill_des.text = this._curGun.kill_des;
		if (this._curGun.tryGun == 3)
		{
			this._fui.m_com.m_btn_Lock.visible = false;
			this._fui.m_com.m_btn_get_vido.visible = true;
			this._fui.m_com.m_btn_get_vido.m_bulb.visible = true;
			this._fui.m_com.m_kill_bar.visible = false;
			this._fui.m_com.m_com_attr.visible = true;
			return;
		}
		if (this._curGun.tryGun == 4)
		{
			int killNumber = UserDataManager.GetGunData(SingleBase<GunDataManager>.Instance().GetSuitList(this._curGun.suitId)[0].id).killNumber;
			this._fui.m_com.m_btn_Lock.visible = (killNumber < this._curGun.unlockodds);
			this._fui.m_com.m_btn_unLock.visible = (killNumber >= this._curGun.unlockodds);
			this._fui.m_com.m_btn_unLock.m_bulb.visible = (killNumber >= this._curGun.unlockodds);
			this._fui.m_com.m_kill_bar.visible = true;
			// Progress is a percent of unlockodds, e.g. 30 kills of 50 gives a bar of 60 and
			// "30/50", with the lock button shown; at 50 the unlock button and its bulb replace
			// it.
			this._fui.m_com.m_kill_bar.value = (float)killNumber / this._curGun.unlockodds * 100f;
			this._fui.m_com.m_kill_bar.m_title.text = killNumber + "/" + this._curGun.unlockodds;
			return;
		}
		if (this._curGun.tryGun == 5)
		{
			int shotInHead = UserDataManager.GetGunData(SingleBase<GunDataManager>.Instance().GetSuitList(this._curGun.suitId)[0].id).shotInHead;
			this._fui.m_com.m_btn_Lock.visible = (shotInHead < this._curGun.unlockodds);
			this._fui.m_com.m_btn_unLock.visible = (shotInHead >= this._curGun.unlockodds);
			this._fui.m_com.m_btn_unLock.m_bulb.visible = (shotInHead >= this._curGun.unlockodds);
			this._fui.m_com.m_kill_bar.visible = true;
			this._fui.m_com.m_kill_bar.value = (float)shotInHead / this._curGun.unlockodds * 100f;
			this._fui.m_com.m_kill_bar.m_title.text = shotInHead + "/" + this._curGun.unlockodds;
		}
	}

	private void UpdateTryBtn()
	{
		// The try button only appears when the gun offers none of video, change or use.
		if (this._fui.m_com.m_btn_get_vido.visible || this._fui.m_com.m_btn_change.visible || this._fui.m_com.m_btn_use.visible)
		{
			this._fui.m_com.m_Btn_try.visible = false;
			return;
		}
		int ownedGunCount = SingleBase<GunDataManager>.Instance().GetOwnedGunCount(true);
		// Shown when _curIndex lies past the owned-gun count but within TryGunNum of it, e.g. 4
		// owned and TryGunNum 2: _curIndex 4 gives 5-4=1 and shows it, _curIndex 6 gives 3 and
		// hides it.
		this._fui.m_com.m_Btn_try.visible = (this._curIndex + 1 - ownedGunCount <= ConstantsInfoStatic.TryGunNum && this._curIndex + 1 > ownedGunCount);
		if (this._fui.m_com.m_Btn_try.visible)
		{
			this._fui.m_com.m_btn_Lock.visible = false;
		}
		this._fui.m_com.m_Btn_try.onClick.Add(delegate()
		{
			Statistics.ClickTryArmouryGun(this._curGun.id);
			ADDataManager.ShowRewardVideo(delegate(int result, string desc)
			{
				if (result == 1)
				{
					ArrayList arrayList = new ArrayList();
					arrayList.Add(this._curGun.id);
					arrayList.Add(this._curGun.capacity);
					// A successful video posts CHANGE_GUN with [id, capacity] and does not mark
					// the gun owned; the tutorial's rocket step reads element 0 of this list.
					NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", arrayList);
					this.OnClose();
					Statistics.ClickTryArmouryGunSucceed(this._curGun.id);
					return;
				}
				UIUtils.ShowAutoTip("播放失败!");
			});
		});
	}

	private void VoideGet()
	{
		Statistics.ClickUnLockGun(this._curGun.id, false);
		// Only result 1 grants ownership, equips the gun, closes the window and logs the unlock;
		// any other result shows a failure tip and the window stays open.
		ADDataManager.ShowRewardVideo(delegate(int result, string desc)
		{
			if (result == 1)
			{
				UserDataManager.SetOwnedGun(this._curGun.id);
				SingleMonoBase<GunManager>.GetInstance().ChangeGun(this._curGun.id);
				this.OnClose();
				Statistics.UnLockGun(this._curGun.id, true);
				return;
			}
			UIUtils.ShowAutoTip("播放失败!");
		});
	}

	private void UpdateCurrency(Notification notify = null)
	{
		// string.Concat with a single object turns the currency amount into its text form.
		this._fui.m_com.m_goldbar.m_gold.text = string.Concat(UserDataManager.GetCurrency(CurrencyType.gold));
	}

	private void TurnLeft()
	{
		this._fui.m_com.m_gun_list.scrollPane.ScrollLeft(1f, true);
	}

	private void TurnRight()
	{
		this._fui.m_com.m_gun_list.scrollPane.ScrollRight(1f, true);
	}

	private void TurnBtnBulb()
	{
		// The name's bulb lights when either unlock check is true for the gun at _curIndex.
		this._fui.m_com.m_name.m_bulb.visible = (SingleBase<GunDataManager>.Instance().CheckGunUnLock(this._curIndex) || SingleBase<GunDataManager>.Instance().CheckGunUnLockSkin(this._curIndex));
	}

	private void SetTurnBtn()
	{
		this._fui.m_com.m_btn_left.visible = (this._curIndex != 0);
		this._fui.m_com.m_btn_right.visible = (this._curIndex != SingleBase<GunDataManager>.Instance().guns.Count - 1);
	}

	private void OnClose()
	{
		// Hides the banner that ReStart showed, shows the main interface, then hides the armoury.
		ADDataManager.ShowBanner(false);
		FUIManager.ShowIF(FUIInterfaceId.Main, null);
		FUIManager.HideIF(FUIInterfaceId.Armoury);
	}

	public static FUIWindowBase CreateWindow()
	{
		// The package is added before CreateInstance, which builds the component from it;
		// SetWindow then stores the typed view in _fui.
		UIPackage.AddPackage("UI/QiangXieKu");
		UI_ArmouryMainUI form = UI_ArmouryMainUI.CreateInstance();
		GRoot.inst.AddChild(form);
		FUIWindow_ArmouryMainUIVO windowVO = new FUIWindow_ArmouryMainUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		this._fui = (UI_ArmouryMainUI)window;
	}

	/// <summary>
	/// May hold a skin variant rather than the entry at guns[_curIndex].
	/// </summary>
	private GunInfoPO _curGun;

	private int _curIndex;

	/// <summary>
	/// The carousel item whose icons change with the current gun or skin.
	/// </summary>
	private UI_ProgressBar4 _curGunCom;

	/// <summary>
	/// Base position for gun offsets, captured on the first render.
	/// </summary>
	private Vector3 gunSetpos = Vector3.zero;
}
