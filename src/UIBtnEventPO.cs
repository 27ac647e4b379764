/*
 * Protobuf-net record for one button-event row in UIWindowInfoPO.UIBtnEventPODic; its parameter
 * list starts empty and the eventParam getter returns that same list.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UIBtnEventPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string desc;
    [ProtoMember(3)]
    public int windowId;
    [ProtoMember(4)]
    public string eventName;
    [ProtoMember(5)]
    public int eventType;
    [ProtoMember(6)]
    public List<int> _eventParam = new List<int>();

    public List<int> eventParam
    {
        get { return _eventParam; }
    }
}
