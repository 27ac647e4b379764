/*
 * Protobuf-net record for one hit-rate row, stored in PropertyData.HitRateInfoPODic, carrying a
 * min and max pair.
 */
using ProtoBuf;

[ProtoContract]
public class HitRateInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string name;
    [ProtoMember(3)]
    public string image;
    [ProtoMember(4)]
    public int min;
    [ProtoMember(5)]
    public int max;
}
