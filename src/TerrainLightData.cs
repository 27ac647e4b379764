/*
 * Protobuf-serializable wrappers for Unity colors, vectors and quaternions, plus the level records
 * built from them: element placement, a light, and render settings for skybox, fog and ambient.
 * Each wrapper fills itself from the Unity type with Copy and converts back with its To method, so
 * saved data round-trips through plain floats.
 */
using UnityEngine;
using System;
using ProtoBuf;

[ProtoContract()]
public class ProptoColor4
{
    [ProtoMember(1)]
    public float r;
    [ProtoMember(2)]
    public float g;
    [ProtoMember(3)]
    public float b;
    [ProtoMember(4)]
    public float a;

    /// <summary>
    /// Copies the four channels as they are; ToColor builds an equal Color back.
    /// </summary>
    public void Copy(Color color)
    {
        this.r = color.r;
        this.g = color.g;
        this.b = color.b;
        this.a = color.a;
    }

    public Color ToColor()
    {
        return new Color(this.r, this.g, this.b, this.a);
    }
}
[ProtoContract()]
public class ProptoVector3
{
    [ProtoMember(1)]
    public float x;
    [ProtoMember(2)]
    public float y;
    [ProtoMember(3)]
    public float z;

    /// <summary>
    /// Copies the components as they are; ToV3 rebuilds an equal Vector3.
    /// </summary>
    public void Copy(Vector3 v3)
    {
        this.x = v3.x;
        this.y = v3.y;
        this.z = v3.z;
    }

    public Vector3 ToV3()
    {
        return new Vector3(this.x, this.y, this.z);
    }
}
[ProtoContract()]
public class ProptoVector4
{
    [ProtoMember(1)]
    public float x;
    [ProtoMember(2)]
    public float y;
    [ProtoMember(3)]
    public float z;
    [ProtoMember(4)]
    public float w;

    public void Copy(Quaternion rotation)
    {
        this.x = rotation.x;
        this.y = rotation.y;
        this.z = rotation.z;
        this.w = rotation.w;
    }

    /// <summary>
    /// Rebuilds the Quaternion in the same x, y, z, w order that Copy stored.
    /// </summary>
    public Quaternion ToV3()
    {
        return new Quaternion(this.x, this.y, this.z, this.w);
    }
}
[Serializable]
[ProtoContract()]
public class TerrainElementData
{
    [Tooltip("res ID")]
    [ProtoMember(1)]
    public int objectId = 1;
    [Tooltip("质量")]
    [ProtoMember(2)]
    public float mass = -1;
    //转换为ProtoVector3
    [HideInInspector]
    [ProtoMember(5)]
    public ProptoVector3 localPosition = new ProptoVector3();
    [HideInInspector]
    [ProtoMember(6)]
    public ProptoVector3 localEulerAngles = new ProptoVector3();
    [HideInInspector]
    [ProtoMember(7)]
    public ProptoVector3 localScale = new ProptoVector3();

    /// <summary>
    /// Copies only objectId and mass; the local transform fields keep their own values.
    /// </summary>
    public void CopyValue(TerrainElementData value)
    {
        this.objectId = value.objectId;
        this.mass = value.mass;
    }

}

[Serializable]
[ProtoContract()]
public class TerrainLightData
{
    [Tooltip("light type")]
    [ProtoMember(1)]
    public int type;
    [Tooltip("light color")]
    [ProtoMember(2)]
    public ProptoColor4 fogColor = new ProptoColor4();
    [Tooltip("light intensity")]
    [ProtoMember(3)]
    public float intensity;
    [Tooltip("light roation")]
    [ProtoMember(4)]
    public ProptoVector4 quaternion = new ProptoVector4();
}
[Serializable]
[ProtoContract()]
public class TerrainLightRenderData
{
    /// <summary>
    /// skybox holds a material id and defaults to 1; fogMode and ambientMode are stored as plain
    /// ints.
    /// </summary>
    [Tooltip("skybox Material id")]
    [ProtoMember(1)]
    public int skybox = 1;
    [Tooltip("fog open")]
    [ProtoMember(2)]
    public bool fog;
    [Tooltip("fog color")]
    [ProtoMember(3)]
    public ProptoColor4 fogColor = new ProptoColor4();
    [Tooltip("fog mode")]
    [ProtoMember(4)]
    public int fogMode;
    [Tooltip("fog start distance")]
    [ProtoMember(5)]
    public float fogStart;
    [Tooltip("fog end distance")]
    [ProtoMember(6)]
    public float fogEnd;
    [Tooltip("ambient mode")]
    [ProtoMember(7)]
    public int ambientMode;
    [Tooltip("ambient color")]
    [ProtoMember(8)]
    public ProptoColor4 ambientColor = new ProptoColor4();

}
