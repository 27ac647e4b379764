/*
 * Protobuf-net record for one effect row, stored in PropertyData.EffectInfoPODic.
 */
using ProtoBuf;

[ProtoContract]
public class EffectInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string tip;
    [ProtoMember(3)]
    public int resId;
    [ProtoMember(4)]
    public int audioId;
}
