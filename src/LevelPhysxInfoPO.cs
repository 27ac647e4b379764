/*
 * Protobuf-net record for one row of tuning values, held in LevelInfosPO.LevelPhysxInfoPODic;
 * apart from the int id, all twelve other members are floats, numbered 2 to 13 on the wire.
 */
using ProtoBuf;

[ProtoContract]
public class LevelPhysxInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public float boomRange;
    [ProtoMember(3)]
    public float boomForce;
    [ProtoMember(4)]
    public float boomTrigger;
    [ProtoMember(5)]
    public float breakForce;
    [ProtoMember(6)]
    public float roleHeavyHit;
    [ProtoMember(7)]
    public float roleGround;
    [ProtoMember(8)]
    public float roleGravity;
    [ProtoMember(9)]
    public float roleFall;
    [ProtoMember(10)]
    public float cameraXLow;
    [ProtoMember(11)]
    public float cameraXHigh;
    [ProtoMember(12)]
    public float cameraYLow;
    [ProtoMember(13)]
    public float cameraYHigh;
}
