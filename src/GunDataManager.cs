/*
 * Builds two views of the GunInfoPO config table in Init and answers collection-screen queries
 * against the player's saved gun state. guns is the ordered list the screen pages through by
 * index, and skinGuns groups every entry with a non-zero suitId under that suit, in table order.
 * Unlocking runs as a chain: NewUnLockGun starts the first locked non-trial gun,
 * AddLockGunProgress adds its unlockodds until 100 marks it Unclaimed and starts the next, and the
 * Check methods report Unclaimed guns or skins whose condition is met. Init appends without
 * clearing either collection, so a second call duplicates every entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GunDataManager : SingleBase<GunDataManager>
{
	/// <summary>
	/// The int index taken by GetInfo, CheckGunUnLockSkin(int) and CheckGunUnLock points into this
	/// list.
	/// </summary>
	public List<GunInfoPO> guns = new List<GunInfoPO>();

	/// <summary>
	/// The first entry of each list is treated as the suit's base gun by GetInfo and
	/// CheckGunUnLockSkin(list).
	/// </summary>
	public Dictionary<int, List<GunInfoPO>> skinGuns = new Dictionary<int, List<GunInfoPO>>();

	public void Init()
	{
		foreach (GunInfoPO item in PropertyManager.GetDic<GunInfoPO>().Values)
		{
			if (item.suitId != 0)
			{
				// TryGetValue returns the existing list, so later guns of a suit are appended in
				// table order; a new suit has its list created and registered first.
				if (!skinGuns.TryGetValue(item.suitId, out List<GunInfoPO> value))
				{
					value = new List<GunInfoPO>();
					skinGuns.Add(item.suitId, value);
				}
				value.Add(item);
			}
			// Trial guns (tryGun 1) and every id from RES_ID_ROCKET up stay out of the collection
			// list, so indexes into guns skip them.
			if (item.tryGun != 1 && item.id < Global.RES_ID_ROCKET)
			{
				guns.Add(item);
			}
		}
	}

	/// <summary>
	/// When info and the equipped gun share a non-zero suit, the equipped gun is returned instead,
	/// so a suit is represented by whichever of its skins is in use; otherwise info comes back
	/// unchanged.
	/// </summary>
	public GunInfoPO GetCurSkinGun(GunInfoPO info)
	{
		GunInfoPO curGun = PropertyManager.GetValue<GunInfoPO>(UserDataManager.User.curGunId);
		if (info.suitId == curGun.suitId && info.suitId != 0)
		{
			return curGun;
		}
		return info;
	}

	public List<GunInfoPO> GetSuitList(int suitId)
	{
		if (skinGuns.TryGetValue(suitId, out List<GunInfoPO> value))
		{
			return value;
		}
		// Returns null rather than an empty list for a suit with no members, including suitId 0;
		// CheckGunUnLockSkin(list) tests for that null.
		return null;
	}

	public GunInfoPO GetInfo(int id, out int index)
	{
		index = 0;
		GunInfoPO gunInfo = PropertyManager.GetValue<GunInfoPO>(id);
		if (gunInfo == null)
		{
			return null;
		}
		List<GunInfoPO> suitList = GetSuitList(gunInfo.suitId);
		if (suitList != null)
		{
			// For a suit member, index becomes the position of the suit's first entry in guns, so
			// every skin maps to its base gun's page; the inner loop does not stop, so the last
			// match wins. Example: suit [10, 11] and id 11 return entry 11 with the index of gun
			// 10.
			for (int i = 0; i < suitList.Count; i++)
			{
				if (suitList[i].id == gunInfo.id)
				{
					for (int j = 0; j < guns.Count; j++)
					{
						if (guns[j].id == suitList[0].id)
						{
							index = j;
						}
					}
					return suitList[i];
				}
			}
		}
		// Guns with no suit are looked up directly; if id is not in guns, such as a trial gun with
		// no suit, index stays 0 and null is returned.
		for (int k = 0; k < guns.Count; k++)
		{
			if (guns[k].id == id)
			{
				index = k;
				return guns[k];
			}
		}
		return null;
	}

	/// <summary>
	/// Takes the first entry the dictionary enumerates with tryGun 0 and a Lock state, marks it
	/// UnLockThe with progress 0 and saves; returns false without saving when none is left.
	/// </summary>
	public bool NewUnLockGun()
	{
		foreach (GunInfoPO item in PropertyManager.GetDic<GunInfoPO>().Values)
		{
			if (item.tryGun == 0)
			{
				UserGun gunData = UserDataManager.GetGunData(item.id);
				if (gunData.type == GunDataType.Lock)
				{
					UserDataManager.User.unlockGun.unLockGunId = item.id;
					UserDataManager.User.unlockGun.progress = 0f;
					gunData.type = GunDataType.UnLockThe;
					UserDataManager.SaveUser();
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Counts Owned guns below RES_ID_ROCKET; isPro keeps only those with tryGun 0, otherwise trial
	/// guns count too.
	/// </summary>
	public int GetOwnedGunCount(bool isPro)
	{
		IDictionary dic = PropertyManager.GetDic<GunInfoPO>();
		int count = 0;
		foreach (GunInfoPO info in dic.Values)
		{
			GunDataType type = UserDataManager.GetGunData(info.id).type;
			if (type == GunDataType.Owned && info.id < Global.RES_ID_ROCKET)
			{
				if (isPro)
				{
					if (info.tryGun == 0)
					{
						count++;
					}
				}
				else
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Returns the id of the gun that just completed, or -1 when nothing is being unlocked or
	/// progress is still under 100; isAddPro false only re-checks the threshold.
	/// </summary>
	public int AddLockGunProgress(bool isAddPro)
	{
		if (UserDataManager.User.unlockGun.unLockGunId == -1)
		{
			return -1;
		}
		int gunId = UserDataManager.User.unlockGun.unLockGunId;
		GunInfoPO gunInfo = PropertyManager.GetValue<GunInfoPO>(gunId);
		if (isAddPro)
		{
			UserDataManager.User.unlockGun.progress += gunInfo.unlockodds;
		}
		// Example: progress 75 plus unlockodds 25 reaches 100, so the gun turns Unclaimed, the
		// slot clears and the next locked gun is started.
		if (UserDataManager.User.unlockGun.progress >= 100f)
		{
			UserGun gunData = UserDataManager.GetGunData(gunId);
			gunData.type = GunDataType.Unclaimed;
			UserDataManager.User.unlockGun.unLockGunId = -1;
			UserDataManager.User.unlockGun.progress = 0f;
			// NewUnLockGun saves when it starts a next gun; otherwise this save persists the
			// cleared slot and the Unclaimed state.
			if (!NewUnLockGun())
			{
				UserDataManager.SaveUser();
			}
			Statistics.GainGun(gunId);
			return gunId;
		}
		return -1;
	}

	public bool IsGunUnLock()
	{
		if (CheckUnclaimedGun())
		{
			return true;
		}
		if (CheckGunUnLockSkin())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Scans only guns, so a gun left out of that list is never reported here even when Unclaimed.
	/// </summary>
	public bool CheckUnclaimedGun()
	{
		for (int i = 0; i < guns.Count; i++)
		{
			GunInfoPO gunInfoPO = guns[i];
			UserGun gunData = UserDataManager.GetGunData(gunInfoPO.id);
			if (gunData.type == GunDataType.Unclaimed)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when skinInfo's unlock condition is met while it is not yet Owned; info is the suit's
	/// base gun whose counters are compared against skinInfo.unlockodds.
	/// </summary>
	public bool CheckGunUnLockSkin(GunInfoPO skinInfo, GunInfoPO info)
	{
		if (skinInfo == null)
		{
			return false;
		}
		UserGun gunData = UserDataManager.GetGunData(skinInfo.id);
		if (gunData == null)
		{
			return false;
		}
		// tryGun 3 needs only that the skin is unowned; 4 compares the base gun's killNumber and 5
		// its shotInHead with unlockodds; any other value gives false. Example: tryGun 4,
		// unlockodds 50, 50 kills and an unowned skin give true.
		int tryGun = skinInfo.tryGun;
		if (tryGun == 3)
		{
			if (gunData.type != GunDataType.Owned)
			{
				return true;
			}
		}
		else if (tryGun == 4)
		{
			UserGun baseGunData = UserDataManager.GetGunData(info.id);
			if (baseGunData == null)
			{
				return false;
			}
			if (baseGunData.killNumber >= skinInfo.unlockodds && gunData.type != GunDataType.Owned)
			{
				return true;
			}
		}
		else if (tryGun == 5)
		{
			UserGun baseGunData = UserDataManager.GetGunData(info.id);
			if (baseGunData == null)
			{
				return false;
			}
			if (baseGunData.shotInHead >= skinInfo.unlockodds && gunData.type != GunDataType.Owned)
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckGunUnLockSkin(List<GunInfoPO> list)
	{
		if (list == null)
		{
			return false;
		}
		for (int i = 0; i < list.Count; i++)
		{
			// list[0] is passed as the base for every entry including itself, so the base entry is
			// also checked against its own tryGun.
			if (CheckGunUnLockSkin(list[i], list[0]))
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckGunUnLockSkin()
	{
		foreach (int key in skinGuns.Keys)
		{
			List<GunInfoPO> list = skinGuns[key];
			if (CheckGunUnLockSkin(list))
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckGunUnLockSkin(int index)
	{
		// Any index at or past Count becomes 0 and any negative index becomes the last entry, so
		// paging past either end wraps around.
		if (index >= guns.Count)
		{
			index = 0;
		}
		if (index < 0)
		{
			index = guns.Count - 1;
		}
		GunInfoPO gunInfoPO = guns[index];
		List<GunInfoPO> suitList = GetSuitList(gunInfoPO.suitId);
		return CheckGunUnLockSkin(suitList);
	}

	public bool CheckGunUnLock(int index)
	{
		// Uses the same wrapping as CheckGunUnLockSkin(int); true when the gun on that page is
		// Unclaimed.
		if (index >= guns.Count)
		{
			index = 0;
		}
		if (index < 0)
		{
			index = guns.Count - 1;
		}
		GunInfoPO gunInfoPO = guns[index];
		UserGun gunData = UserDataManager.GetGunData(gunInfoPO.id);
		return gunData.type == GunDataType.Unclaimed;
	}
}
