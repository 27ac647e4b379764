/*
 * Keeps reusable prefab instances under this object, grouped by prefab name. Spawn pops a
 * deactivated instance from that name's free list, or makes a new one through Make. Despawn
 * deactivates an instance and pushes it back onto the list. Create registers a prefab and
 * pre-fills its list. _items records every instance made here, and DestroyPool destroys all of
 * them along with the pool's own object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一个对象池：按预制名存放实例。Spawn 复用回收的实例或新建一个，Despawn 隐藏并留着复用
/// </summary>
public class ObjectPoolRoot : MonoBehaviour
{
    /// <summary>
    /// Pools are keyed by name, so a second prefab whose name is already registered reuses the
    /// first prefab's pool and instances.
    /// </summary>
    private Dictionary<string, Transform> _prefabs = new Dictionary<string, Transform>();

    // 本池创建的全部实例 -> 预制名
    private Dictionary<Transform, string> _items = new Dictionary<Transform, string>();

    private Dictionary<string, List<Transform>> _despawned = new Dictionary<string, List<Transform>>();

    /// <summary>
    /// 登记预制并预先放 count 个回收状态的实例
    /// </summary>
    public void Create(Transform prefab, int count)
    {
        if (!IsCreatePool(prefab))
        {
            _prefabs.Add(prefab.name, prefab);
            _despawned.Add(prefab.name, new List<Transform>());
        }
        for (int i = 0; i < count; i++)
        {
            // Going through Despawn deactivates each new instance and lists it as free.
            Despawn(Make(prefab.name));
        }
    }

    public bool IsCreatePool(Transform prefab)
    {
        return _prefabs.ContainsKey(prefab.name);
    }

    public Transform Spawn(Transform prefab)
    {
        if (!IsCreatePool(prefab))
        {
            Create(prefab, 0);
        }
        return Spawn(prefab.name);
    }

    public Transform Spawn(string prefabName)
    {
        List<Transform> list = _despawned[prefabName];
        Transform item = null;
        // An instance destroyed while it sat in the free list compares equal to null under Unity's
        // ==, so it is dropped and the next one is tried.
        while (item == null && list.Count > 0)
        {
            item = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
        }
        if (item == null)
        {
            item = Make(prefabName);
        }
        item.gameObject.SetActive(true);
        return item;
    }

    public void Despawn(Transform item)
    {
        string prefabName;
        // Items this pool did not make, and items already free, are ignored, so no item is listed
        // twice.
        if (!_items.TryGetValue(item, out prefabName) || _despawned[prefabName].Contains(item))
        {
            return;
        }
        item.gameObject.SetActive(false);
        _despawned[prefabName].Add(item);
    }

    public void DespawnAll()
    {
        foreach (Transform item in new List<Transform>(_items.Keys))
        {
            if (item != null)
            {
                Despawn(item);
            }
        }
    }

    public void DestroyPool()
    {
        foreach (Transform item in _items.Keys)
        {
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        Destroy(gameObject);
    }

    private Transform Make(string prefabName)
    {
        Transform item = Instantiate(_prefabs[prefabName]);
        item.SetParent(transform);
        _items.Add(item, prefabName);
        return item;
    }
}
