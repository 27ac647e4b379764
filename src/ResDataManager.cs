/*
 * Spawns pooled objects by resource id through GamePoolManager and hands them back. The first
 * async overload reparents and activates the object before the callback; the second passes it on
 * as delivered. SpwanGun also resets the local transform, while SpwanSingle only activates.
 * Destory returns an object to the pool only if it carries ResPrefabId; others are logged, not
 * destroyed.
 */
using UnityEngine;
using System;

/// <summary>
/// 资源的管理 资源使用者通过此类从对象池获取资源
/// </summary>
public static class ResDataManager
{
    public static void SpwanAsycnSingle(int resId,Transform parent, Action<GameObject> action)
    {
        GamePoolManager.Instance().SpawnAsync(resId,(obj)=>{
            obj.parent = parent;
            obj.gameObject.SetActive(true);
            action(obj.gameObject);
        });
    }

    public static void SpwanAsycnSingle(int resId, Action<GameObject> action)
    {
        GamePoolManager.Instance().SpawnAsync(resId, (obj) =>
        {
            action(obj.gameObject);
        });
    }

    public static GameObject SpwanGun(int resId, Transform parent)
    {
        // Spawn already receives the parent, so the reset is relative to it.
        GameObject temp = GamePoolManager.Instance().Spawn(resId, parent).gameObject;
        // Resets the local transform so the object sits exactly at the parent's origin.
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localRotation = Quaternion.identity;
        temp.transform.localScale = new Vector3(1f, 1f, 1f);
        temp.SetActive(true);
        return temp;
    }

    public static GameObject SpwanSingle(int resId, Transform parent)
    {
        GameObject temp = GamePoolManager.Instance().Spawn(resId, parent).gameObject;
        temp.SetActive(true);
        return temp;
    }

    public static void Destory(Transform form)
    {
        if (form.GetComponent<ResPrefabId>())
            GamePoolManager.Instance().UnSpawn(form);
        else
            Debug.Log("清理非池内容:" + form.gameObject.name);
    }
}
