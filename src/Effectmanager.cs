/*
 * Preloads the effect prefabs listed in the effect table into one object pool and plays effects at
 * requested positions. Create must run first: it builds the pool, loads each distinct non-zero
 * resId into memory, registers one pooled instance per prefab, then plays one effect after a short
 * wait. MakeEffect spawns from the pool when the key was preloaded, and otherwise moves the
 * transform of the prefab returned by ResPrefabManager. In both cases DelayEffect hands the
 * transform to Despawn, which reparents it under the pool before despawning it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : SingleMonoBase<EffectManager>
{
	private ObjectPoolRoot pool;

	private Dictionary<int, GameObject> effectPool = new Dictionary<int, GameObject>();

	public IEnumerator Create()
	{
		this.pool = SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool("effectManagePool");
		foreach (EffectInfoPO info in PropertyManager.GetDic<EffectInfoPO>().Values)
		{
			int resId = info.resId;
			// Zero ids are skipped, and a resId shared by several effect rows is loaded only once.
			if (resId != 0 && !this.effectPool.ContainsKey(resId))
			{
				GameObject memory = SingleBase<ResPrefabManager>.Instance().GetToMemory(resId);
				if (memory != null)
				{
					this.effectPool.Add(resId, memory);
				}
			}
		}
		using (Dictionary<int, GameObject>.ValueCollection.Enumerator enumerator = this.effectPool.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject memory = enumerator.Current;
				this.AddPool(memory, 1);
			}
		}
		yield return new WaitForSeconds(0.1f);
		// Runs after the 0.1 s wait, once the pooled instances created above exist.
		this.MakeEffect(7205, new Vector3(0f, 0f, -1000f));
		yield break;
	}

	public void MakeEffect(int key, Vector3 pos)
	{
		Transform effect;
		GameObject memory;
		if (this.effectPool.TryGetValue(key, out memory))
		{
			// The instance spawns at the origin and is moved to pos below.
			effect = this.Spawn(memory, Vector3.zero);
		}
		else
		{
			Component prefab = SingleBase<ResPrefabManager>.Instance().GetPrefab(key);
			effect = prefab.transform;
			// A key that was not preloaded uses the resource manager's prefab, which is marked to
			// survive scene loads.
			BXMonoUtil.GetOrAddComponent<DontDestroyOnLoad>(prefab.gameObject);
		}
		effect.position = pos;
		base.StartCoroutine(this.DelayEffect(effect));
		ParticleSystem particle = effect.GetComponent<ParticleSystem>();
		if (particle != null)
		{
			particle.Play();
		}
	}

	private IEnumerator DelayEffect(Transform form)
	{
		ParticleSystem effect = form.GetComponent<ParticleSystem>();
		if (effect != null)
		{
			effect.Play();
			// The lifetime is a fixed one second, whatever the particle duration. Without a
			// ParticleSystem the transform is despawned at once.
			yield return new WaitForSeconds(1f);
		}
		this.Despawn(form);
		yield break;
	}

	private void AddPool(GameObject memory, int count = 1)
	{
		this.pool.Create(memory.transform, count);
	}

	private Transform Spawn(GameObject memory, Vector3 pos)
	{
		Transform effect = this.pool.Spawn(memory.transform);
		effect.position = pos;
		return effect;
	}

	public void DesParent(Transform obj)
	{
		obj.SetParent(this.pool.transform);
	}

	public void Despawn(Transform obj)
	{
		// Reparenting first returns the instance to the pool object from wherever it was placed.
		this.DesParent(obj);
		this.pool.Despawn(obj);
	}

	public void DespawnAll()
	{
		this.pool.DespawnAll();
	}

	public void DestroyPool()
	{
		this.DespawnAll();
		this.pool.DestroyPool();
	}
}
