/*
 * Protobuf-net record for one level row, held in LevelInfosPO.LevelInfoPODic and reached through
 * PropertyData's lookup.
 */
using ProtoBuf;

[ProtoContract]
public class LevelInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public int loadId;
    [ProtoMember(3)]
    public int page;
    [ProtoMember(4)]
    public int sceneType;
    [ProtoMember(5)]
    public int awardGold;
    [ProtoMember(6)]
    public int enemyALife;
}
