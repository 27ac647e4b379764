/*
 * Protobuf-net record for one resource row, held in ResourceInfosPO.ResPrefabInfoPODic and found
 * by PropertyData's fallback lookup.
 */
using ProtoBuf;

[ProtoContract]
public class ResPrefabInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string name;
    [ProtoMember(3)]
    public string path;
    [ProtoMember(4)]
    public string prefabName;
    [ProtoMember(5)]
    public string bundleName;
    [ProtoMember(6)]
    public int pooltype;
}
