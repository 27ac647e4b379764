/*
 * Pools prefab instances by PoolType, keyed by resId through the ResPrefabInfoPO table. Create
 * must run first: it makes a pool for each PoolType value from 0 to 3 and preloads every effect
 * and effectfollow prefab. Spawn and SpawnAsync create a fresh copy for pooltype none and
 * otherwise take an instance from the matching pool by prefabName. Both tag the result with a
 * ResPrefabId holding the resId. UnSpawn reads that tag to destroy the object or return it to its
 * pool, and Dispose empties and destroys every pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePoolManager : SingleBase<GamePoolManager>
{
	private Dictionary<PoolType, ObjectPoolRoot> _pools = new Dictionary<PoolType, ObjectPoolRoot>();

	public override void Dispose()
	{
		using (Dictionary<PoolType, ObjectPoolRoot>.ValueCollection.Enumerator enumerator = this._pools.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ObjectPoolRoot current = enumerator.Current;
				current.DespawnAll();
				current.DestroyPool();
			}
		}
		// Clearing lets Create run again. Create uses Dictionary.Add, which would throw on keys
		// left behind.
		this._pools.Clear();
	}

	public IEnumerator AddAsyncPoolObjcet(PoolType type, int resId, Action<int> complete, int count = 1)
	{
		yield return SingleBase<ResPrefabManager>.Instance().GetAsyncToMemory(resId, delegate(GameObject memory)
		{
			// Registers each prefab with the pool only once. complete still receives resId when
			// the load yields null.
			if (memory != null && !this._pools[type].IsCreatePool(memory.transform))
			{
				this.AddPool(this._pools[type], memory, count);
			}
			complete(resId);
		});
	}

	public IEnumerator AddAsyncEffectObj(int resId, Action<int> complete)
	{
		// Shortcut for effects: one preloaded instance in the effect pool.
		yield return this.AddAsyncPoolObjcet(PoolType.effect, resId, complete, 1);
	}

	public void AddPoolObjcet(PoolType type, int resId, int count = 1)
	{
		GameObject memory = SingleBase<ResPrefabManager>.Instance().GetToMemory(resId);
		// memory is dereferenced without a check, so GetToMemory must return a prefab for this
		// resId.
		if (!this._pools[type].IsCreatePool(memory.transform))
		{
			this.AddPool(this._pools[type], memory, count);
		}
	}

	public IEnumerator Create()
	{
		// Creates one pool per enum value 0 through 3, each named by the value's ToString.
		for (int i = 0; i < 4; i++)
		{
			this._pools.Add((PoolType)i, this.CreatePool(((PoolType)i).ToString()));
		}
		BXDebugUtil.StartCacheTime(0);
		foreach (ResPrefabInfoPO info in PropertyManager.GetDic<ResPrefabInfoPO>().Values)
		{
			PoolType pooltype = (PoolType)info.pooltype;
			// Only effect and effectfollow prefabs are preloaded here, and the other pools start
			// empty.
			if (pooltype == PoolType.effect || pooltype == PoolType.effectfollow)
			{
				this.AddPoolObjcet(pooltype, info.id, 1);
			}
		}
		BXDebugUtil.EndCacheTime("载入global res", 0);
		yield break;
	}

	public Transform Spawn(int resId, Transform parent)
	{
		Transform transform = this.Spawn(resId);
		transform.SetParent(parent);
		return transform;
	}

	public void SpawnAsync(int resId, Action<Transform> action)
	{
		ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
		if (info == null)
		{
			Debug.Log("res id = null:" + resId);
			// An unknown id is reported as a null through the callback rather than thrown.
			action(null);
			return;
		}
		PoolType pooltype = (PoolType)info.pooltype;
		if (pooltype == PoolType.none)
		{
			SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleBase<ResPrefabManager>.Instance().GetAsyncToMemory(info.id, delegate(GameObject org)
			{
				// Unpooled objects are instantiated when the async load completes, so action runs
				// later. The pooled path below calls action synchronously.
				Transform instance = UnityEngine.Object.Instantiate<Transform>(org.transform);
				ResPrefabId prefabId = BXMonoUtil.GetOrAddComponent<ResPrefabId>(instance);
				prefabId.resId = resId;
				prefabId.obj = instance.gameObject;
				action(instance);
			}));
			return;
		}
		Transform transform = this._pools[pooltype].Spawn(info.prefabName);
		ResPrefabId pooledId = BXMonoUtil.GetOrAddComponent<ResPrefabId>(transform);
		pooledId.resId = resId;
		pooledId.obj = transform.gameObject;
		action(transform);
	}

	public Transform Spawn(int resId)
	{
		ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
		if (info == null)
		{
			Debug.Log("res id = null:" + resId);
			return null;
		}
		PoolType pooltype = (PoolType)info.pooltype;
		Transform transform;
		if (pooltype == PoolType.none)
		{
			transform = UnityEngine.Object.Instantiate<Transform>(SingleBase<ResPrefabManager>.Instance().GetToMemory(info.id).transform);
		}
		else
		{
			transform = this._pools[pooltype].Spawn(info.prefabName);
		}
		// GetOrAdd reuses the tag on recycled pool instances. The resId stored here is what
		// UnSpawn relies on.
		ResPrefabId prefabId = BXMonoUtil.GetOrAddComponent<ResPrefabId>(transform);
		prefabId.resId = resId;
		prefabId.obj = transform.gameObject;
		return transform;
	}

	public void UnSpawn(Transform obj)
	{
		// Any failure, such as a missing ResPrefabId tag or an unknown id, is logged instead of
		// propagated.
		try
		{
			int resId = obj.GetComponent<ResPrefabId>().resId;
			ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
			PoolType pooltype = (PoolType)info.pooltype;
			if (pooltype == PoolType.none)
			{
				UnityEngine.Object.Destroy(obj.gameObject);
			}
			else
			{
				// Reparents the instance back under its pool's transform before despawning it.
				obj.SetParent(this._pools[pooltype].transform);
				this._pools[pooltype].Despawn(obj);
			}
		}
		catch (Exception ex)
		{
			Debug.LogError("UnSpawn error:" + ex.ToString());
		}
	}

	private void AddPool(ObjectPoolRoot pool, GameObject memory, int count = 1)
	{
		pool.Create(memory.transform, count);
	}

	private ObjectPoolRoot CreatePool(string name)
	{
		return SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool(name);
	}
}
