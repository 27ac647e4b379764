/*
 * Groups the three UI tables and picks one by row type; PropertyData asks it last, after the level
 * and resource containers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UIWindowInfoPO
{
    [ProtoMember(1)]
    public Dictionary<int, UIInterfacePO> UIInterfacePODic = new Dictionary<int, UIInterfacePO>();
    [ProtoMember(2)]
    public Dictionary<int, UIWindowPO> UIWindowPODic = new Dictionary<int, UIWindowPO>();
    [ProtoMember(3)]
    public Dictionary<int, UIBtnEventPO> UIBtnEventPODic = new Dictionary<int, UIBtnEventPO>();

    public System.Collections.IDictionary GetPrototypeDic<T>()
    {
        Type type = typeof(T);
        if (type == typeof(UIInterfacePO))
        {
            return UIInterfacePODic;
        }
        else if (type == typeof(UIWindowPO))
        {
            return UIWindowPODic;
        }
        else if (type == typeof(UIBtnEventPO))
        {
            return UIBtnEventPODic;
        }
        // Null for any other type ends PropertyData's search with null.
        return null;
    }

    public T GetPrototypeValue<T>(int id) where T : class
    {
        return
            (this.GetPrototypeDic<T>()[id] as T);
    }

    public T GetPrototypeValue<T>(long id) where T : class
    {
        // Indexes through IDictionary, so a missing id gives null; the long id is narrowed to int
        // to match the keys and wraps past the int range.
        return (this.GetPrototypeDic<T>()[(int)id] as T);
    }
}
