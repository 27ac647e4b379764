/*
 * Container for the single resource table; PropertyData asks it second, after LevelInfosPO, for
 * types it doesn't hold itself.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ResourceInfosPO
{
    [ProtoMember(1)]
    public Dictionary<int, ResPrefabInfoPO> ResPrefabInfoPODic = new Dictionary<int, ResPrefabInfoPO>();

    public System.Collections.IDictionary GetPrototypeDic<T>()
    {
        if (typeof(T) == typeof(ResPrefabInfoPO))
        {
            return ResPrefabInfoPODic;
        }
        // Null for every other type, so PropertyData moves on to UIWindowInfoPO.
        return null;
    }

    public T GetPrototypeValue<T>(int id) where T : class
    {
        return
            (this.GetPrototypeDic<T>()[id] as T);
    }

    public T GetPrototypeValue<T>(long id) where T : class
    {
        return (this.GetPrototypeDic<T>()[(int)id] as T);
    }
}
