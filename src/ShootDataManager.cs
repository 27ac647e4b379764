/*
 * Keeps GunShootData per bullet, keyed by instance id. RegisterBullet stores the data and
 * schedules cleanup: three seconds later, if the entry still exists, DestroyBullet is called on
 * the data and the entry is dropped. The manager also holds pending GunHitData, advanced each
 * FixedUpdate and removed when Update returns true. Instance must be assigned externally.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShootDataManager
{
	private static ShootDataManager _instance = null;

	private Dictionary<int, GunShootData> m_datas = new Dictionary<int, GunShootData>();

	private List<GunHitData> m_hits = new List<GunHitData>();

	public static ShootDataManager Instance
	{
		get
		{
			return ShootDataManager._instance;
		}
		set
		{
			ShootDataManager._instance = value;
		}
	}

	public void RegisterBullet(GameObject bullet, GunShootData shootData)
	{
		int instanceID = bullet.GetInstanceID();
		// Dictionary.Add throws if the same bullet object is registered twice.
		this.m_datas.Add(instanceID, shootData);
		this.DelayDestroyBullet(instanceID);
	}

	public void ClearLevel()
	{
		this.m_datas.Clear();
	}

	public GunShootData GetShootData(GameObject bullet)
	{
		GunShootData result;
		// Bullets that are unknown, already cleaned up or cleared with the level return null.
		if (this.m_datas.TryGetValue(bullet.GetInstanceID(), out result))
		{
			return result;
		}
		return null;
	}

	public void DelayDestroyBullet(int id)
	{
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(this.DestroyBullet(id));
	}

	private System.Collections.Generic.IEnumerator<WaitForSeconds> DestroyBullet(int id)
	{
		yield return new WaitForSeconds(3f);
		GunShootData shootData;
		// If ClearLevel ran before the timer elapsed, the entry is gone and nothing is destroyed
		// here.
		if (this.m_datas.TryGetValue(id, out shootData))
		{
			shootData.DestroyBullet();
			this.m_datas.Remove(id);
		}
		yield break;
	}

	public void DelayDestroyBullet(GameObject bullet)
	{
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(this.DestroyBullet(bullet));
	}

	private System.Collections.Generic.IEnumerator<WaitForSeconds> DestroyBullet(GameObject bullet)
	{
		yield return new WaitForSeconds(3f);
		// Unity's null check also skips objects that were destroyed during the wait.
		if (bullet != null)
		{
			UnityEngine.Object.Destroy(bullet);
		}
		yield break;
	}

	public void AddHit(GameObject obj, float distance, float bulletSpeed)
	{
		this.m_hits.Add(new GunHitData(obj, distance, bulletSpeed));
	}

	public void FixedUpdate()
	{
		// Walks backwards so removing finished hits doesn't skip the next entry.
		for (int i = this.m_hits.Count - 1; i > -1; i--)
		{
			if (this.m_hits[i].Update())
			{
				this.m_hits.RemoveAt(i);
			}
		}
	}
}
