/*
 * Loads assets through Unity's Resources.Load and keeps each loaded asset in a cache keyed by its
 * path, which GetAsset reads. LoadAssetToMemory checks the cache first, and the coroutine methods
 * finish within their first step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ResourceLoaderType
{
    TypeResources
}

public enum ResourceScope
{
    All
}

/// <summary>
/// 资源管理：TypeResources 模式下从 Resources 载入，按路径缓存，bundleName 只在 AssetBundle 模式下有用
/// </summary>
public class ResourceManagerCenter : SingleMonoBase<ResourceManagerCenter>
{
    private Dictionary<string, Object> _assets = new Dictionary<string, Object>();

    public void Init(ResourceLoaderType loaderType)
    {
    }

    /// <summary>
    /// Resources 模式下资源包无需预先准备
    /// </summary>
    public IEnumerator PrepareLoadAsset(string bundleName)
    {
        yield break;
    }

    public T LoadAssetToMemory<T>(string path, string bundleName, ResourceScope scope = ResourceScope.All) where T : Object
    {
        T asset = GetAsset<T>(path, bundleName);
        if (asset == null)
        {
            // The cache is keyed by path alone. An asset cached under a type that does not match T
            // gives null from GetAsset, so it is loaded again as T and replaces the cached entry.
            asset = Resources.Load(path, typeof(T)) as T;
            if (asset != null)
            {
                _assets[path] = asset;
            }
        }
        return asset;
    }

    /// <summary>
    /// 协程里 yield 它，之后用 GetAsset 取
    /// </summary>
    public IEnumerator LoadAssetAsyncToMemory(string path, string bundleName, ResourceScope scope = ResourceScope.All)
    {
        LoadAssetToMemory<Object>(path, bundleName);
        yield break;
    }

    public T GetAsset<T>(string path, string bundleName) where T : Object
    {
        Object asset;
        _assets.TryGetValue(path, out asset);
        return asset as T;
    }
}
