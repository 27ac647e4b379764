/*
 * Gives each MonoBehaviour type T one shared instance. GetInstance returns the cached one; failing
 * that, the first active T found in the scene; failing that, a fresh T on a new GameObject that
 * persists across scene loads. Awake caches the first T that wakes.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour 单例：取场景里已有的那个，没有就新建一个跨场景保留的物体挂上 T。
/// 子类可以重写 Awake 而不调 base，所以找不到时按类型在场景里查找。
/// </summary>
public class SingleMonoBase<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T GetInstance()
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType(typeof(T)) as T;
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
        }
        return _instance;
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }

    protected virtual void Update()
    {
    }
}
