/*
 * Loads prefabs by resource id. PropertyManager maps the id to a ResPrefabInfoPO holding a bundle
 * name, path and prefab name, and ResourceManagerCenter loads the asset. GetPrefab instantiates it
 * and tags the instance with ResPrefabId, recording the resource id, a running uuid and the
 * object. The GetToMemory methods return the loaded asset without instantiating it; the coroutine
 * form yields until the loader finishes, then fetches the asset. Dispose destroys only tagged
 * objects and logs anything else.
 */
using UnityEngine;
using System;
using System.Collections;

public class ResPrefabId : MonoBehaviour
{
    public int resId;
    public int uuid;

    public GameObject obj;

}

public class ResPrefabManager : SingleBase<ResPrefabManager>
{
    /// <summary>
    /// Static, so the uuid counter is shared by all callers; the first instance gets 0 and each
    /// instantiation adds one.
    /// </summary>
    static int uuid = 0;


    public ResPrefabId GetPrefab(int resId)
    {
        return GetPrefab(resId, Vector3.zero, Quaternion.identity);
    }

    public ResPrefabId GetPrefab(int resId, Vector3 pos)
    {
        return GetPrefab(resId, pos, Quaternion.identity);
    }


    public ResPrefabId GetPrefab(int resId, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO po = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        string bundleName = po.bundleName;
        string path = po.path + po.prefabName;


        GameObject memory = ResourceManagerCenter.GetInstance().LoadAssetToMemory<GameObject>(path, bundleName, ResourceScope.All);
        return GetPrefab(memory, resId, pos, rotation);
    }

    public ResPrefabId GetPrefab(GameObject memory, int resId, Vector3 pos, Quaternion rotation)
    {
        GameObject newObj = GameObject.Instantiate(memory, pos, rotation);
        // Reuses a ResPrefabId already on the prefab, overwriting its fields.
        ResPrefabId prefabId = BXMonoUtil.GetOrAddComponent<ResPrefabId>(newObj);
        prefabId.resId = resId;
        prefabId.uuid = uuid;
        prefabId.obj = newObj;
        uuid = uuid + 1;

        return prefabId;
    }


    public void Dispose(GameObject obj)
    {
        if (obj.transform.GetComponent<ResPrefabId>() == null)
        {
            Debug.LogError("Dispose Error!" + obj.name);
            return;
        }
        GameObject.Destroy(obj);
    }

    public IEnumerator GetAsyncToMemory(int resId, Action<GameObject> action)
    {
        yield return GetAsyncToMemory(resId, action, Vector3.zero, Quaternion.identity);
    }


    public IEnumerator GetAsyncToMemory(int resId, Action<GameObject> action, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO po = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        // An unknown id is logged and handed to action as null.
        if (po == null)
        {
            Debug.LogError("GetToMemory InfPO NUll|" + resId);
            action(null);
            yield break;
        }
        string bundleName = po.bundleName;
        string path = po.path + po.prefabName;


        // Must finish before GetAsset, which only fetches what the loader holds.
        yield return ResourceManagerCenter.GetInstance().LoadAssetAsyncToMemory(path, bundleName, ResourceScope.All);
        GameObject memory = ResourceManagerCenter.GetInstance().GetAsset<GameObject>(path, bundleName);
        action(memory);
    }

    public GameObject GetToMemory(int resId, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO po = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        if (po == null)
        {
            Debug.LogError("GetToMemory InfPO NUll|" + resId);
            // An unknown id is logged and returns null instead of loading.
            return null;
        }
        string bundleName = po.bundleName;
        string path = po.path + po.prefabName;
        return ResourceManagerCenter.GetInstance().LoadAssetToMemory<GameObject>(path, bundleName, ResourceScope.All);
    }


    public GameObject GetToMemory(int resId)
    {
        // Any exception from the load is logged with the id and turned into a null result.
        try
        {
            return GetToMemory(resId, Vector3.zero, Quaternion.identity);
        }
        catch (Exception)
        {
            Debug.LogError("GetToMeory:" + resId + "未找到!");
        }

        return null;
    }
}
