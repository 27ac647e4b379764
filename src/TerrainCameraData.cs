/*
 * Protobuf record of a level camera: position, quaternion rotation, an int flags value and field
 * of view, each under a fixed member number.
 */
using UnityEngine;
using System;
using ProtoBuf;

[Serializable]
[ProtoContract()]
public class TerrainCameraData
{
    [Tooltip("camera pos")]
    [ProtoMember(1)]
    public ProptoVector3 position = new ProptoVector3();
    [Tooltip("camera roation")]
    [ProtoMember(2)]
    public ProptoVector4 quaternion = new ProptoVector4();
    [Tooltip("camera flags")]
    [ProtoMember(3)]
    public int flags;
    [Tooltip("camera field view")]
    [ProtoMember(4)]
    public float fieldView;
}
