/*
 * Protobuf-net record for one row of PropertyData.SignInfoPODic, with a reward type, reward id and
 * icon.
 */
using ProtoBuf;

[ProtoContract]
public class SignInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string des;
    [ProtoMember(3)]
    public int rewardType;
    [ProtoMember(4)]
    public int rewardId;
    [ProtoMember(5)]
    public string icon;
}
