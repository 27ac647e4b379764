/*
 * Tracks the physical props of the current level. Registered props are keyed by instance id to
 * their Rigidbody. Gold is also kept by id for the remaining count and by transform for fall
 * checks. BulletTime and ResumeTime freeze and unfreeze every tracked Rigidbody. FixedUpdate
 * treats gold that falls too far as broken. RemoveBreakable on gold, outside the map editor,
 * spawns a coin fly, records the achievement and credits gold 0.8 s later. When the last gold is
 * gone it advances the level. Instance must be assigned externally and is null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropManager
{
	private static PropManager _instance = null;

	public static PropManager Instance
	{
		get
		{
			return PropManager._instance;
		}
		set
		{
			PropManager._instance = value;
		}
	}

	public int GetGoldCount()
	{
		return this.m_Golden.Count;
	}

	private void InsertProp(Transform transform, float mass)
	{
		Rigidbody rigidbody = transform.GetComponent<Rigidbody>();
		if (rigidbody == null)
		{
			// Objects without a Rigidbody are not tracked, so bullet time does not freeze them. A
			// mass of zero or less keeps the Rigidbody's existing mass.
			return;
		}
		if (mass > 0f)
		{
			rigidbody.mass = mass;
		}
		// Dictionary.Add throws if the same instance is registered twice.
		this.m_Props.Add(transform.GetInstanceID(), rigidbody);
	}

	private void RemoveProp(Transform transform)
	{
		this.m_Props.Remove(transform.GetInstanceID());
	}

	public void FixedUpdate()
	{
		// The threshold is 10 units below the configured bottom. For example, a bottom of -20
		// gives -30.
		float lostBelow = PhysxConfiguration.Instance.UnderOutsideBottom - 10f;
		// Walks backwards so RemoveAt doesn't skip entries. Destroyed transforms compare equal to
		// null under Unity's == and are pruned.
		for (int i = this.m_GoldTransforms.Count - 1; i > -1; i--)
		{
			Transform transform = this.m_GoldTransforms[i];
			if (transform == null)
			{
				this.m_GoldTransforms.RemoveAt(i);
			}
			else if (transform.position.y < lostBelow)
			{
				this.m_GoldTransforms.RemoveAt(i);
				this.RemoveBreakable(transform);
				Rigidbody rigidbody = transform.GetComponent<Rigidbody>();
				if (rigidbody != null)
				{
					// Freezes the lost gold so it stops falling.
					rigidbody.isKinematic = true;
				}
			}
		}
	}

	public void ClearLevel()
	{
		this.m_Golden.Clear();
		this.m_Props.Clear();
	}

	public void RegisterGold(Transform gold, float mass)
	{
		this.m_GoldTransforms.Add(gold);
		this.m_Golden.Add(gold.GetInstanceID());
		PropEffectManager.Instance.RegisterGlod(gold);
		this.InsertProp(gold, mass);
	}

	public void RegisterProp(Transform transform, float mass)
	{
		PropEffectManager.Instance.RegisterNormal(transform);
		this.InsertProp(transform, mass);
	}

	public void RemoveBreakable(Transform transform)
	{
		this.RemoveProp(transform);
		if (transform.tag == PhysxConfiguration.PhysxTagGold)
		{
			SingleBase<CoinFlyManager>.Instance().SpawnGold(transform.position);
			this.m_Golden.Remove(transform.GetInstanceID());
			if (!PhysxConfiguration.Instance.InMapEditor)
			{
				AchievementUtils.UpdateTimes(AchievementType.GoldenShot, 1);
				NotificationCenter.DefaultCenter().PostNotification("kill_enemey");
				int level = UserDataManager.User.level;
				int gold = SingleBase<LevelDataManager>.Instance().GetOneGold(level);
				if (SingleBase<UserDataManager>.Instance().isCompleteLevelPage(UserDataManager.User.level, UserDataManager.User.page))
				{
					// Once the current level page is complete, each gold piece awards 1 instead of
					// the level's per-gold amount.
					gold = 1;
				}
				SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(this.AddGold(gold));
				// Fires when the last registered gold is removed, whether it was shot or lost
				// below the floor.
				if (this.m_Golden.Count == 0)
				{
					PhysxConfiguration.Instance.NextLevel();
				}
			}
		}
	}

	private IEnumerator<WaitForSeconds> AddGold(int gold)
	{
		yield return new WaitForSeconds(0.8f);
		UserDataManager.AddCurrency(CurrencyType.gold, gold);
		yield break;
	}

	public void RemoveBoom(Transform transform)
	{
		this.RemoveProp(transform);
	}

	public void RemoveSolid(Transform transform)
	{
		this.RemoveProp(transform);
	}

	public void BulletTime()
	{
		foreach (Rigidbody rigidbody in this.m_Props.Values)
		{
			rigidbody.isKinematic = true;
		}
	}

	public void ResumeTime()
	{
		foreach (Rigidbody rigidbody in this.m_Props.Values)
		{
			rigidbody.isKinematic = false;
		}
	}

	private List<int> m_Golden = new List<int>();

	private List<Transform> m_GoldTransforms = new List<Transform>();

	private Dictionary<int, Rigidbody> m_Props = new Dictionary<int, Rigidbody>();
}
