/*
 * Protobuf-net record for one achievement row; the numbered members fix the wire format, and each
 * list property returns its backing list itself.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class AchievementInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string des;
    [ProtoMember(3)]
    public List<int> _nums = new List<int>();

    public List<int> nums
    {
        get { return _nums; }
    }

    [ProtoMember(4)]
    public List<int> _drops = new List<int>();

    public List<int> drops
    {
        get { return _drops; }
    }
}
