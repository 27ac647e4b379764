/*
 * Each call makes a new named child carrying an ObjectPoolRoot, so the same name twice gives two
 * separate pools.
 */
using UnityEngine;

public enum PoolType
{
    none,
    effect,
    effectfollow
}

/// <summary>
/// 对象池的根：每个池是它下面的一个子物体，跟它一起跨场景保留
/// </summary>
public class ObjectPoolManager : SingleMonoBase<ObjectPoolManager>
{
    public ObjectPoolRoot CreateNullPool(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform);
        return go.AddComponent<ObjectPoolRoot>();
    }
}
