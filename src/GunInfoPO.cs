/*
 * Protobuf-net record for one gun row, stored in PropertyData.GunInfoPODic. The ProtoMember
 * numbers, not the field order, define the wire format, so renumbering a member stops existing
 * data from loading into it.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GunInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string name;
    [ProtoMember(3)]
    public string des;
    [ProtoMember(4)]
    public int resbId;
    [ProtoMember(5)]
    public int suitId;
    [ProtoMember(6)]
    public string icon_skin;
    [ProtoMember(7)]
    public string icon_bar_bg;
    [ProtoMember(8)]
    public string icon_bar;
    [ProtoMember(9)]
    public int type;
    [ProtoMember(10)]
    public int bulletType;
    [ProtoMember(11)]
    public float boomRange;
    [ProtoMember(12)]
    public float boomForce;
    [ProtoMember(13)]
    public int tryGun;
    [ProtoMember(14)]
    public float unlockodds;
    /// <summary>
    /// List members start empty, so a row that carries no values gives an empty list, not null; the
    /// getter hands out this same list.
    /// </summary>
    [ProtoMember(15)]
    public List<int> _defLevel = new List<int>();

    public List<int> defLevel
    {
        get { return _defLevel; }
    }

    [ProtoMember(16)]
    public float bulletSpeed;
    [ProtoMember(17)]
    public float atk;
    [ProtoMember(18)]
    public int capacity;
    [ProtoMember(19)]
    public float motility;
    [ProtoMember(20)]
    public float firingRate;
    [ProtoMember(21)]
    public float loadSpeed;
    [ProtoMember(22)]
    public int sound_gun_charge;
    [ProtoMember(23)]
    public int sound_gun_fire;
    [ProtoMember(24)]
    public float animAimSpeed;
    [ProtoMember(25)]
    public int bulletResId;
    [ProtoMember(26)]
    public float setScale;
    /// <summary>
    /// Same empty-list rule as _defLevel, with float items.
    /// </summary>
    [ProtoMember(27)]
    public List<float> _setPos = new List<float>();

    public List<float> setPos
    {
        get { return _setPos; }
    }

    [ProtoMember(28)]
    public int aimImg;
    [ProtoMember(29)]
    public int aimAlpha;

    /// <summary>
    /// Field 30 is the highest number used; a new member needs a number not yet taken.
    /// </summary>
    [ProtoMember(30)] public string kill_des;
}
