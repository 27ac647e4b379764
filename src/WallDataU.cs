/*
 * Defines the protobuf layout of a spline: a closed flag, cache density, total length, a local
 * transform, a list of curves each made of four points a to d, per-point quaternions and a list of
 * floats. Unlike TerrainData, none of these members have initializers, so any that are not set
 * stay null.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class BezierSpline
{
    [ProtoBuf.ProtoMember(1)]
    public bool closed;
    [ProtoBuf.ProtoMember(2)]
    public int cacheDensity;
    [ProtoBuf.ProtoMember(3)]
    public float totalLength;
    [ProtoBuf.ProtoMember(4)]
    public ProptoVector3 localPosition;
    [ProtoBuf.ProtoMember(5)]
    public List<BezierCurve> curves;
    [ProtoBuf.ProtoMember(6)]
    public List<ProptoVector4> quaternions;
    [ProtoBuf.ProtoMember(7)]
    public List<float> auto;
    [ProtoBuf.ProtoMember(8)]
    public ProptoVector3 localScale;
    [ProtoBuf.ProtoMember(9)]
    public ProptoVector4 localQuaternion;
}

[ProtoBuf.ProtoContract]
public class BezierCurve
{
    [ProtoBuf.ProtoMember(1)]
    public ProptoVector3 a;
    [ProtoBuf.ProtoMember(2)]
    public ProptoVector3 b;
    [ProtoBuf.ProtoMember(3)]
    public ProptoVector3 c;
    [ProtoBuf.ProtoMember(4)]
    public ProptoVector3 d;
}
