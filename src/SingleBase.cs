/// <summary>
/// 普通单例基类：第一次 Instance() 时创建
/// </summary>
public class SingleBase<T> where T : class, new()
{
    /// <summary>
    /// Each closed type SingleBase&lt;T&gt; has its own _instance, made by T's parameterless
    /// constructor on the first call.
    /// </summary>
    private static T _instance;

    public static T Instance()
    {
        if (_instance == null)
        {
            _instance = new T();
        }
        return _instance;
    }

    public virtual void Dispose()
    {
    }
}
