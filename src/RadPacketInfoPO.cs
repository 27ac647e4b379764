/*
 * Protobuf-net record for one row of PropertyData.RadPacketInfoPODic.
 */
using ProtoBuf;

[ProtoContract]
public class RadPacketInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string name;
    [ProtoMember(3)]
    public int money;
}
