/*
 * Root table set read from the prototype asset: seven tables sit here directly, and three nested
 * containers hold the level, resource and UI tables. GetPrototypeDic finds the table for a row
 * type by checking the direct tables first, then asking each container in a fixed order until one
 * answers. GetPrototypeValue indexes that table by id through the non-generic IDictionary, so a
 * missing id yields null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class PropertyData
{
    [ProtoMember(1)]
    public Dictionary<int, AchievementInfoPO> AchievementInfoPODic = new Dictionary<int, AchievementInfoPO>();
    [ProtoMember(2)]
    public Dictionary<int, EffectInfoPO> EffectInfoPODic = new Dictionary<int, EffectInfoPO>();
    [ProtoMember(3)]
    public Dictionary<int, GunInfoPO> GunInfoPODic = new Dictionary<int, GunInfoPO>();
    [ProtoMember(4)]
    public Dictionary<int, HitRateInfoPO> HitRateInfoPODic = new Dictionary<int, HitRateInfoPO>();

    [ProtoMember(5)]
    public LevelInfosPO LevelInfosPO;

    [ProtoMember(6)]
    public Dictionary<int, RadPacketInfoPO> RadPacketInfoPODic = new Dictionary<int, RadPacketInfoPO>();

    [ProtoMember(7)]
    public ResourceInfosPO ResourceInfosPO;

    [ProtoMember(8)]
    public Dictionary<int, SignInfoPO> SignInfoPODic = new Dictionary<int, SignInfoPO>();
    [ProtoMember(9)]
    public Dictionary<int, SoundInfoPO> SoundInfoPODic = new Dictionary<int, SoundInfoPO>();

    [ProtoMember(10)]
    public UIWindowInfoPO UIWindowInfoPO;

    public System.Collections.IDictionary GetPrototypeDic<T>()
    {
        Type type = typeof(T);
        if (type == typeof(AchievementInfoPO))
        {
            return AchievementInfoPODic;
        }
        else if (type == typeof(EffectInfoPO))
        {
            return EffectInfoPODic;
        }
        else if (type == typeof(GunInfoPO))
        {
            return GunInfoPODic;
        }
        else if (type == typeof(HitRateInfoPO))
        {
            return HitRateInfoPODic;
        }
        else if (type == typeof(RadPacketInfoPO))
        {
            return RadPacketInfoPODic;
        }
        else if (type == typeof(SignInfoPO))
        {
            return SignInfoPODic;
        }
        else if (type == typeof(SoundInfoPO))
        {
            return SoundInfoPODic;
        }
        // Reached only for types outside the seven direct tables; each container up to the one
        // holding the type must be non-null, or the call throws, e.g. a null LevelInfosPO breaks
        // UIWindowPO lookups.
        System.Collections.IDictionary dic = null;
        dic = this.LevelInfosPO.GetPrototypeDic<T>();
        if (dic != null)
        {
            return dic;
        }
        dic = this.ResourceInfosPO.GetPrototypeDic<T>();
        if (dic != null)
        {
            return dic;
        }
        dic = this.UIWindowInfoPO.GetPrototypeDic<T>();
        if (dic != null)
        {
            return dic;
        }
        // Unknown types get null, which makes GetPrototypeValue throw when it indexes.
        return null;
    }

    public T GetPrototypeValue<T>(int id) where T : class
    {
        return
            (this.GetPrototypeDic<T>()[id] as T);
    }

    public T GetPrototypeValue<T>(long id) where T : class
    {
        // The id is narrowed to int to match the int keys; outside the int range it wraps.
        return (this.GetPrototypeDic<T>()[(int)id] as T);
    }
}
