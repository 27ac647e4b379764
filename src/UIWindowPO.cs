/*
 * Protobuf-net record for one window row in UIWindowInfoPO.UIWindowPODic, with package name,
 * focus, sorting order and banner type.
 */
using ProtoBuf;

[ProtoContract]
public class UIWindowPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string desc;
    [ProtoMember(3)]
    public string name;
    [ProtoMember(4)]
    public string packageName;
    [ProtoMember(5)]
    public int focus;
    [ProtoMember(6)]
    public int sortingOrder;
    [ProtoMember(7)]
    public int bannerType;
}
