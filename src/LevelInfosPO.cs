/*
 * Holds the level and level-physics tables and picks one by row type for PropertyData's lookup.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class LevelInfosPO
{
    [ProtoMember(1)]
    public Dictionary<int, LevelInfoPO> LevelInfoPODic = new Dictionary<int, LevelInfoPO>();
    [ProtoMember(2)]
    public Dictionary<int, LevelPhysxInfoPO> LevelPhysxInfoPODic = new Dictionary<int, LevelPhysxInfoPO>();

    public System.Collections.IDictionary GetPrototypeDic<T>()
    {
        Type type = typeof(T);
        if (type == typeof(LevelInfoPO))
        {
            return LevelInfoPODic;
        }
        else if (type == typeof(LevelPhysxInfoPO))
        {
            return LevelPhysxInfoPODic;
        }
        // Any other type gets null, which tells PropertyData to try its next container;
        // GetPrototypeValue would throw on it.
        return null;
    }

    public T GetPrototypeValue<T>(int id) where T : class
    {
        // Read through IDictionary, so a missing id gives null rather than throwing.
        return
            (this.GetPrototypeDic<T>()[id] as T);
    }

    public T GetPrototypeValue<T>(long id) where T : class
    {
        // The key is cast to int because a boxed long never matches an int key; values past the
        // int range wrap.
        return (this.GetPrototypeDic<T>()[(int)id] as T);
    }
}
